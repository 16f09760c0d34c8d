/*
 * A timed floor effect that, for _DelayTime seconds, collects gold coins as they show up. Each
 * frame, Update checks the newest entry in the prop generator's list; if it is a coin, it adds a
 * body segment, awards 50 points, spawns a flower particle and removes the coin. When the time is
 * up, the music goes back to the previous track and the floor is destroyed one second later.
 */
using UnityEngine;
using System.Collections;

public class Prop25_gridFloor :PropBase<Prop25_gridFloor>
{
    public float _DelayTime = 20;
    private Object _rs;
    private Animator _ani;
    private PropGenerator _generator;
    private Vector2 _pos;
    private MusicManager _music;

    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio[] _audio_tile;
    private CALNELIA.Audio.mAudio _audio_dissipate;

    void Awake()
    {
        _rs = Resources.Load("Prefabs/Effects/Partical_flower");
        _generator = ManageTemplate<PropGenerator>.Instance;
        _ani = gameObject.GetComponent<Animator>();
        _ani.SetBool("IsStart", true);
        _music = ManageTemplate<MusicManager>.Instance;

        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        _audio_dissipate = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.Dissipate);
        // Seven separate sources for one tile clip, so the staggered plays can overlap instead of
        // cutting each other off.
        _audio_tile = new CALNELIA.Audio.mAudio[7];
        for (int i = 0; i < 7; i++)
        {
            _audio_tile[i] = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.Tile);
        }
        StartCoroutine( TileAudio());
    }
    IEnumerator Start()
    {
        yield return new WaitForSeconds(_DelayTime);
        _ani.SetBool("IsStart", false);
        // Restores the earlier music before the floor goes away.
        _music.SetToLastMusic(3);
        Destroy(gameObject,1);
    }
    void Update()
    {
        if (_generator.mCurrentPropList.Count > 0)
        {
            // Only the last list entry is checked each frame, so coins further back are handled
            // only once everything after them has been removed.
            if (_generator.mCurrentPropList[_generator.mCurrentPropList.Count - 1].name == "prop00(Clone)")
            {
                _pos = _generator.mCurrentPropList[_generator.mCurrentPropList.Count - 1].transform.position;
                AddSnakeBody(1);
                PopupScore(_pos, 50);//分数数字
                SetScore(1, 50);
                Instantiate(_rs, _pos, Quaternion.identity);
                // The coin is destroyed and also removed from the list; the removal keeps the next
                // frame from finding the same entry again.
                Destroy(_generator.mCurrentPropList[_generator.mCurrentPropList.Count - 1]);
                _generator.mCurrentPropList.RemoveAt(_generator.mCurrentPropList.Count - 1);

                _audio_dissipate.Play();
            }
        }
    }
    IEnumerator TileAudio()
    {
        // Plays the seven copies 0.1 s apart, roughly 0.7 s in all.
        for (int i = 0; i < 7; i++)
        {
            _audio_tile[i].Play();
            yield return new WaitForSeconds(0.1f);
        }
    }
}
