/*
 * A bottle pickup on a floor tile that, when the player head touches it, attaches a trigger object
 * to the head and starts the HP-lock countdown. The floor parent is taken out of the prop list
 * right away and destroyed when this object is destroyed.
 */
using UnityEngine;

public class Prop29 :PropBase<Prop29>
{
    public Transform _propTrigger;

    private Transform _hero, _trigger;
    private Animator _ani;

    private AudioGameManager _audioMng;
    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_bottle;

    void Start()
    {
        _hero = ManageTemplate<PlayerManage>.Instance.mSnakeList[0];
        _ani = gameObject.GetComponent<Animator>();
        _audioMng = ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        _audio_bottle = new CALNELIA.Audio.mAudio(_audioMng.gameObject, false, _audioData.Bottle);
        new CALNELIA.Audio.mAudio(gameObject, false, _audioData.PropDrop).Play();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger") 
        {
            // The parent is removed from the list rather than this child, because the parent is
            // what the list tracks.
            DeleteInList(transform.parent.gameObject);//地板父物体死亡
            DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());//本道具无碰撞
            _ani.SetTrigger("end");
            _trigger = Instantiate(_propTrigger);
            // Passing false keeps local coordinates, and the next line sets the local position to
            // zero so the trigger sits exactly on the head.
            _trigger.SetParent(_hero, false);
            _trigger.localPosition = Vector3.zero;
            // The countdown starts at the head's position at the moment of contact.
            ControllerSingleton<CountdownPanel>.Instance.mHPLockStart(other.transform.position);
            _audio_bottle.Play();
            _audioMng.AddAudioList(_audio_bottle);
        }
    }
    public void OnDestroy()
    {
        // Whenever this bottle is destroyed, its parent floor is destroyed too.
        Event_Destroy(transform.parent.gameObject, 0f);
    }
}
