/*
 * Swaps generated props for another prefab while it is alive. Awake loads the replacement prefab,
 * sets the Animator's "IsStart" flag and plays seven tile sounds 0.1 seconds apart. Each frame,
 * Update looks at the newest entry in the generator's current prop list. If that entry is named
 * "prop00(Clone)", Update spawns the loaded prefab at its position, destroys the old object and
 * removes it from the list. After _DelayTime seconds, Start clears "IsStart", calls
 * SetToLastMusic(3) on the music manager, and destroys the floor one second later.
 */
using UnityEngine;
using System.Collections;
using CALNELIA.Audio;

public class Prop13_gridFloor : MonoBehaviour
{
    private Object _rs;
    private PropGenerator _generator;
    private Animator _ani;

    public float _DelayTime = 20f;
    
    //BGM
    private MusicManager _music;

    //audio
    private AudioDatas _audioData;
    private mAudio[] _audio_tile;

    void Awake()
    {
        _rs = Resources.Load("Prefabs/Props/Props/z_prop13_lollipop");
        _generator = ManageTemplate<PropGenerator>.Instance;
        _ani = this.gameObject.GetComponent<Animator>();
        _ani.SetBool("IsStart", true);

        _music = ManageTemplate<MusicManager>.Instance;

        _audioData = ManageTemplate<AudioDatas>.Instance;
        // Each of the seven staggered sounds in TileAudio gets its own mAudio, so the array size
        // here must match that loop's count.
        _audio_tile = new mAudio[7];
        for (int i = 0; i < 7; i++)
            _audio_tile[i] = new mAudio(this.gameObject, false,
                _audioData.Tile);

        StartCoroutine(TileAudio());
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(_DelayTime);
        _ani.SetBool("IsStart", false);
        _music.SetToLastMusic(3);
        Destroy(this.gameObject, 1f);
    }

    void Update()
    {
        // Only the last list entry is checked, so several matching props are replaced one per
        // frame; the Count check covers an empty list.
        if (_generator.mCurrentPropList.Count > 0 && _generator.mCurrentPropList[_generator.mCurrentPropList.Count - 1].name == "prop00(Clone)")
        {
            Instantiate(_rs, _generator.mCurrentPropList[_generator.mCurrentPropList.Count - 1].transform.position, Quaternion.identity);
            Destroy(_generator.mCurrentPropList[_generator.mCurrentPropList.Count - 1]);
            _generator.mCurrentPropList.RemoveAt(_generator.mCurrentPropList.Count - 1);
        }
    }

    IEnumerator TileAudio()
    {
        for (int i = 0; i < 7; i++)
        {
            _audio_tile[i].Play();
            yield return new WaitForSeconds(0.1f);
        }
    }
}
