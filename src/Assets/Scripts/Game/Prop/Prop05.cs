/*
 * A balloon prop. It plays a drop sound on Start. When the snake's head touches it, it leaves the
 * generator's list, loses its collider, plays its die animation and is destroyed after one second,
 * and a copy of _balloon is attached to the first transform of the player's snake list.
 */
using UnityEngine;

/// <summary>
/// 气球: Range +200% (the balloon on the head eats for it)
/// </summary>
public class Prop05 : PropBase<Prop05>
{
    #region Public Field
    public Transform _balloon;
    #endregion


    #region Private Field
    private Transform _balloonOb;
    private Animator _ani;
    private float _destroyTime = 1f;

    private CALNELIA.Audio.AudioDatas _audioData;
    #endregion


    #region Unity Event
    void Start()
    {
        _ani = gameObject.GetComponent<Animator>();

        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        new CALNELIA.Audio.mAudio(gameObject, false, _audioData.PropDrop).Play();
    }

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            DeleteInList(gameObject);
            DestroyCollider(gameObject.GetComponent<Collider2D>());//本道具无碰撞
            _ani.SetTrigger("die");
            Event_Destroy(_destroyTime);

            _balloonOb = Instantiate(_balloon);
            // Passing false keeps the copy's local values, so zeroing localPosition then sets it
            // right on that transform.
            _balloonOb.SetParent(ManageTemplate<PlayerManage>.Instance.mSnakeList[0], false);
            _balloonOb.localPosition = Vector3.zero;
        }
    }
    #endregion
}
