/*
 * An arrow tile that forces the snake's direction. Each player-head contact replaces InputManage's
 * queued directions with one fixed direction set by _dir. After _destroyTime seconds it stops its
 * animation and destroys itself, then its parent a little later.
 */
using UnityEngine;
using System.Collections;
using CALNELIA.Common;

public class Prop23_trigger :PropBase<Prop23_trigger>
{
    /// <summary>
    /// Direction code: 1 is Left, 2 is Up, 3 is Down, and any other value, 0 included, is Right.
    /// </summary>
    public int _dir;
    public float _destroyTime = 30;
    private Animator _ani;
    private ITime _time;
    private Transform _parent;

    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_collide, _audio_turn;

    void Awake()
    {
        _ani = gameObject.GetComponent<Animator>();
        _ani.SetBool("isStart", true);
        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        _audio_collide = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.Collide);
        _audio_turn = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.Turn);
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(_destroyTime);
        _ani.SetBool("isStart", false);
        // Self after 1 s and parent after 1.2 s, so the child's ending animation can play before
        // the parent is removed.
        Event_Destroy(this.gameObject,1f);//1 1.2s等待
        // When there is no parent, reading transform.parent.gameObject throws; the catch only
        // prints, so the coroutine still ends normally.
        try
        {
            Event_Destroy(transform.parent.gameObject, 1.2f);//1 1.2s等待
        }
        catch 
        {
            print("catch...............");
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            Round();
            _ani.SetTrigger("hit");

            _audio_collide.Play();
            _audio_turn.Play();
        }
    }
    void Round()
    {
        switch (_dir)
        {
            default:
                {
                    // Clearing first drops any turns the player had queued, so the arrow's
                    // direction is the only one left.
                    ControllerSingleton<InputManage>.Instance.mDirList.Clear();
                    ControllerSingleton<InputManage>.Instance.mDirList.Add(Dir.Right);
                }
                break;
            case 1:
                {
                    ControllerSingleton<InputManage>.Instance.mDirList.Clear();
                    ControllerSingleton<InputManage>.Instance.mDirList.Add(Dir.Left);
                }
                break;
            case 2:
                {
                    ControllerSingleton<InputManage>.Instance.mDirList.Clear();
                    ControllerSingleton<InputManage>.Instance.mDirList.Add(Dir.Up);
                }
                break;
            case 3:
                {
                    ControllerSingleton<InputManage>.Instance.mDirList.Clear();
                    ControllerSingleton<InputManage>.Instance.mDirList.Add(Dir.Down);
                }
                break;
        }
    }
}
