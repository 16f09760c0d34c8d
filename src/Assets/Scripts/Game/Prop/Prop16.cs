/*
 * Parent of a five-light sequence. Child Prop16_ani lights report their _num to Event_chackLight,
 * and the lights must be hit in the order 1 to 5. Each correct hit widens _Line by 0.25 on x and
 * plays a coin sound. Light 5 sets the line to full scale and Finished awards 500. Any
 * out-of-order id collapses the line and calls Failed. Both outcomes set mIsTrigger, which the
 * lights check so they ignore later hits.
 */
using UnityEngine;

public class Prop16 : PropBase<Prop16>
{
    public Transform _Line;
    [HideInInspector]
    public bool mIsTrigger;

    private int _howMany;
    private Animator _ani;

    //audio
    private AudioBulbManager _audioMng;

    void Awake()
    {
        mIsTrigger = false;
        _howMany = 0;
        _ani = this.gameObject.GetComponent<Animator>();
        _audioMng = ControllerSingleton<AudioBulbManager>.Instance;
        _audioMng.Reset();
    }

    public void Event_chackLight(int id)
    {
        // Example: after lights 1 and 2, _howMany is 2, so only id 3 passes; an id of 4 fails the
        // whole prop.
        if (_howMany + 1 == id)
        {
            if (id == 5)
            {
                _Line.localScale = Vector3.one;
                Finished();
            }
            else
            {
                _Line.localScale = new Vector3(_Line.localScale.x + 0.25f, 1f, 1f);
                _howMany = id;
            }
            _audioMng.Play(AudioBulbManager.ID.Coin);
        }
        else
        {
            _Line.localScale = Vector3.zero;
            Failed();
        }
    }

    void Finished()
    {
        mIsTrigger = true;
        SetScore(0, 500);
        PopupScore(transform.position, 500);
        DeleteInList(this.gameObject);
        _audioMng.Play(AudioBulbManager.ID.Coin);
        _ani.SetTrigger("Die");
    }

    void Failed()
    {
        mIsTrigger = true;
        DeleteInList(this.gameObject);
        _audioMng.Play(AudioBulbManager.ID.Error);
        _ani.SetTrigger("Die");
    }

    public void Audio_Drop()
    {
        _audioMng.Play(AudioBulbManager.ID.Drop);
    }

    public void Audio_Die()
    {
        _audioMng.Play(AudioBulbManager.ID.Bomb);
    }
}
