/*
 * One charge light of a Prop18 battery. On head contact it returns early if the battery has
 * already finished or failed. Otherwise it gives 100 score and one body segment, plays "hit", and
 * destroys its collider so it fires once. It then reports _num to the battery.
 */
using UnityEngine;

public class Prop18_ani : PropBase<Prop18_ani>
{
    public int _num;

    private CircleCollider2D _collider;
    private Animator _ani;
    private Prop18 _parent;

    //audio
    private AudioBulbManager _audioMng;

    void Awake()
    {
        _collider = transform.GetComponent<CircleCollider2D>();
        _ani = this.gameObject.GetComponent<Animator>();
        // The search climbs three parent transforms before looking upward, so Prop18 must be on
        // the third ancestor or above.
        _parent = transform.parent.parent.parent.GetComponentInParent<Prop18>();

        _audioMng = ControllerSingleton<AudioBulbManager>.Instance;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (_parent.mIsTrigger)
            return;

        if (other.tag == "PlayerHeadTrigger")
        {
            CameraShake();
            SetScore(1, 100);
            AddSnakeBody(1);
            PopupScore(transform.position, 100);
            _ani.SetTrigger("hit");
            DestroyCollider(_collider);
            _parent.Event_chackLight(_num);
            _audioMng.Play(AudioBulbManager.ID.Hit);
        }
    }
}
