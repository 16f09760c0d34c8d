/*
 * A slot-machine prop built on Prop20 that pays out several times and hops to a new spot between
 * payouts. A hit from the player head or another prop sets _isStart and turns off the collider.
 * The Start coroutine polls that flag each frame, counts down three digits, pays out _number's
 * score, and then either starts a jump or removes the prop. Update moves the parent object during
 * a jump. After four jumps, the next payout destroys it.
 */
using UnityEngine;
using System.Collections;
using CALNELIA.Common;

public class Prop22 :Prop20
{

    /// <summary>
    /// Jumps made so far; payouts stop and the prop dies on the payout after the fourth jump.
    /// </summary>
    private int _count;
    /// <summary>
    /// Distance of the current jump, also used as its speed, so each hop takes about one second.
    /// </summary>
    private float _dis;
    private Vector3 _endPoint;
    private bool _isJump;

    private CircleCollider2D _CCollide;

    private CALNELIA.Audio.mAudio  _audio_drop;

    void Awake()
    {
        _CCollide = gameObject.GetComponent<CircleCollider2D>();
        _number = ControllerSingleton<z_number>.Instance;
        // Sets up the number display before the first hit can reach it.
        _number.OnStart();

        AudioInit();
        _audio_drop = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.PropDrop2);
    }

    protected override  void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "PropTrigger") 
        {
            _isStart = true;
            ChangeColors(true);
            // The collider stays off while the payout and jump run, which blocks repeated
            // triggers.
            _CCollide.enabled = false;
            CameraShake();
            AddSnakeBody(1);
            _audio_hit.Play();
            // Pauses the rotating sound during the payout; it resumes when a jump starts.
            _audio_rotate.Pause(true);
        }
    }
    public override IEnumerator Start()
    {
        while (true)
        {
            if (_isStart)
            {
                // Three ticks 0.3 s apart, passing 2, 1 and 0 to _number.OnEnd.
                for (int i = 0; i < 3; i++)
                {
                    _ani.SetTrigger("hit");
                    _number.OnEnd(2 - i);
                    _audio_handle.Play();
                    yield return new WaitForSeconds(0.3f);
                }
                _ani.SetTrigger("mouth");
                PopupScore(_mouth.position, _number._godNum);
                // Score and popup both use _godNum, read before CalNumber runs; OnStart then
                // resets the display for the next round.
                _number.CalNumber();
                SetScore(1, _number._godNum);
                _number.OnStart();
                _audio_coin.Play();
                yield return new WaitForSeconds(0.3f);
                // With _count starting at 0, counts 0 to 3 each lead to a jump, so the fifth
                // payout takes the else branch.
                if (_count < 4)
                {
                    _isStart = false;
                    _ani.SetTrigger("jump");
                    ChangeColors(false);
                    // Picks the landing point from the grid inside an area of -8 to 8 on both
                    // axes.
                    _endPoint = ManageTemplate<IGrid>.Instance.mGetRandomPos(new IRect(-8, 8, -8, 8));
                    _dis = Vector2.Distance(_father.transform.position, _endPoint);
                    _isJump = true;
                    _count++;
                    _audio_die.Play();
                    _audio_rotate.Pause(false);
                    // The collider is re-enabled only after the one-second hop, so the prop can't
                    // be hit while in the air.
                    yield return new WaitForSeconds(1);//防被碰撞
                    _CCollide.enabled = true;
                }
                else
                {
                    _isStart = false;
                    // Removed from the list right away, but the parent is destroyed only after one
                    // second so the death animation can play.
                    DeleteInList(_father);
                    Event_Destroy(_father, 1f);
                    _ani.SetTrigger("die");
                    _audio_die.Play();
                    // Both sounds are handed to the audio manager, which lets them finish after
                    // the object is gone.
                    _audioMng.AddAudioList(_audio_die); 
                    _audioMng.AddAudioList( _audio_coin);
                    yield break;
                }
            }
            yield return null;
        }
    }
    void Update()
    {
        if (_isJump)
        {
            // Speed is _dis per second, so every hop lasts about one second whatever its length.
            _father.transform.position = Vector3.MoveTowards(_father.transform.position, _endPoint, _dis * Time.deltaTime);
            if (Vector2.Distance(_father.transform.position, _endPoint) < 0.01f)
            {
                // Snaps to the exact landing point once within 0.01 units.
                _father.transform.position = _endPoint;
                _isJump = false;

                _audio_drop.Play();
            }
        }
    }
}
