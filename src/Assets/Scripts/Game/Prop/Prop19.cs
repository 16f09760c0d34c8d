/*
 * A lightning prop that shortens the snake. Head contact destroys its collider, fires the "null"
 * trigger, plays the electricity sound and starts DestroyHeroBodys. That coroutine runs _num
 * rounds. In each round it waits 0.5 seconds and moves the effect to the fourth-from-last snake
 * entry. It then fires the effect with the lightning sound, waits 0.2 seconds and removes ten tail
 * segments. Both exit paths leave the list and destroy the prop after one second.
 */
using UnityEngine;
using System.Collections;

using CALNELIA.Audio;

public class Prop19 : PropBase<Prop19>
{
    public int _num;
    public Transform _effect;

    private Animator _ani;
    private Animator _effAni;
    private Vector3 _oldLocal;

    //sound
    private AudioGameManager _audioMng;
    private AudioDatas _audioData;
    private mAudio _audio_lightning;
    private mAudio _audio_start;

    void Awake()
    {
        _ani = this.gameObject.GetComponent<Animator>();
        _effAni = _effect.GetComponent<Animator>();

        _audioMng = ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<AudioDatas>.Instance;
        _audio_lightning = new mAudio(_audioMng.gameObject, false, _audioData.Lightning);
        _audio_start = new mAudio(this.gameObject, false, _audioData.Electricity);

        new mAudio(this.gameObject, false, _audioData.PropDrop).Play();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            CameraShake();
            DestroyCollider(this.gameObject.GetComponent<CircleCollider2D>());
            _ani.SetTrigger("null");

            StartCoroutine(DestroyHeroBodys());
            _audio_start.Play();
        }
    }

    IEnumerator DestroyHeroBodys()
    {
        // Each round takes about 0.7 seconds. For example, _num 3 calls mDeleteBody_last 30 times
        // over roughly 2.1 seconds.
        for (int j = 0; j < _num; j++)
        {
            // Death is checked only at the start of each round, before the 0.5-second wait.
            if (ManageTemplate<PlayerState>.Instance.mIsDead)
            {
                DeleteInList(this.gameObject);
                Event_Destroy(1f);
                yield break;
            }

            yield return new WaitForSeconds(0.5f);
            // Indexing Count − 4 needs at least four snake entries at this point.
            _effect.position = ManageTemplate<PlayerManage>.Instance.mSnakeList[ManageTemplate<PlayerManage>.Instance.mSnakeList.Count - 4].position;
            _effAni.SetTrigger("Do");
            _audio_lightning.Play();
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < 10; i++)
                ManageTemplate<PlayerManage>.Instance.mDeleteBody_last(2f);
        }
        
        _audioMng.AddAudioList(_audio_lightning);
        DeleteInList(this.gameObject);
        Event_Destroy(1f);
    }
}
