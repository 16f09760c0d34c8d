/*
 * A slot-machine prop. Awake resets the z_number singleton with OnStart, builds the sounds, and
 * plays the drop and rotate sounds. A trigger tagged "PlayerHeadTrigger" or "PropTrigger" sets
 * _isStart, tints the sprites, disables the box collider, adds one body segment, plays the hit
 * sound and stops the rotate sound. The Start coroutine polls _isStart every frame and then runs
 * three handle pulls and five payouts. Finally it removes _father from the prop list and destroys
 * it. Start and OnTriggerEnter2D are virtual, and the state and sounds are protected.
 */
using UnityEngine;
using System.Collections;

using CALNELIA.Audio;

public class Prop20 : PropBase<Prop20>
{
    public Color _color;
    public GameObject _father;
    public Animator _ani;
    public Transform _mouth;
    public SpriteRenderer[] _spriteRenderer;

    private BoxCollider2D _BCollider;

    protected bool _isStart;
    protected z_number _number;

    //audio
    protected AudioGameManager _audioMng;
    protected AudioDatas _audioData;
    protected mAudio _audio_rotate;
    protected mAudio _audio_hit;
    protected mAudio _audio_handle;
    protected mAudio _audio_coin;
    protected mAudio _audio_die;

    void Awake()
    {
        _BCollider = gameObject.GetComponent<BoxCollider2D>();

        _number = ControllerSingleton<z_number>.Instance;
        _number.OnStart();

        AudioInit();

        new mAudio(this.gameObject, false, _audioData.PropDrop).Play();
        _audio_rotate.Play();
    }

    protected void AudioInit()
    {
        _audioMng = ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<AudioDatas>.Instance;
        // Rotate is the only sound built with true as the second argument, and it is the one
        // stopped explicitly on contact.
        _audio_rotate = new mAudio(this.gameObject, true, _audioData.Bandit[0]);
        _audio_hit = new mAudio(this.gameObject, false, _audioData.Bandit[2]);
        _audio_handle = new mAudio(this.gameObject, false, _audioData.Bandit[1]);
        _audio_coin = new mAudio(_audioMng.gameObject, false, _audioData.Coin[1]);
        _audio_die = new mAudio(_audioMng.gameObject, false, _audioData.PropDie);
    }

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "PropTrigger")
        {
            _isStart = true;
            ChangeColors(true);
            // Disabling the box after the first contact stops this collider from starting the
            // sequence again.
            _BCollider.enabled = false;
            CameraShake();
            AddSnakeBody(1);

            _audio_hit.Play();
            _audio_rotate.Stop();
        }
    }

    public virtual IEnumerator Start()
    {
        while (true)
        {
            if (_isStart == true)
            {
                // i = 0, 1, 2 passes 2, 1 and 0 to OnEnd, one pull every 0.3 seconds.
                for (int i = 0; i < 3; i++)
                {
                    _ani.SetTrigger("hit");
                    _number.OnEnd(2 - i);
                    _audio_handle.Play();
                    yield return new WaitForSeconds(0.3f);
                }
                yield return new WaitForSeconds(0.3f);
                // _godNum is read on each payout. For example, a value of 20 sends 20 five times,
                // 100 in all.
                for (int i = 0; i < 5; i++)
                {
                    _ani.SetTrigger("mouth");
                    PopupScore(_mouth.position, _number._godNum);//加分跳字效果
                    SetScore(1, _number._godNum);
                    _audio_coin.Play();
                    yield return new WaitForSeconds(0.3f);
                }
                _audio_die.Play();
                _audioMng.AddAudioList(_audio_die);
                _audioMng.AddAudioList(_audio_coin);
                // The whole _father object is removed and destroyed, not only this component's
                // object. The 0.2-second delay lets the "end" trigger be set first.
                DeleteInList(_father);
                Event_Destroy(_father, 0.2f);
                _ani.SetTrigger("end");
                
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// True tints every renderer in _spriteRenderer with _color, and false resets them to white.
    /// </summary>
    protected void ChangeColors(bool isChange)
    {
        if (isChange)
        {
            for (int i = 0; i < _spriteRenderer.Length; i++)
                _spriteRenderer[i].color = _color;
        }
        else
            for (int i = 0; i < _spriteRenderer.Length; i++)
                _spriteRenderer[i].color = Color.white;
    }
}
