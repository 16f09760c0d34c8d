/*
 * A scene-wide sound player shared by the hopper (Prop24) and crate (Prop26) props. Awake builds
 * one non-looping source per sound on this singleton's own object. Play picks a source by ID, so
 * callers never hold their own audio objects.
 */
using UnityEngine;

public class Prop26_AudioManager : ControllerSingleton<Prop26_AudioManager>
{
    /// <summary>
    /// Start is pinned to 0; the other values follow in order, and Play tells them apart by name.
    /// </summary>
    public enum ID
    {
        Start = 0,
        Jump,
        Die,
        BoxShake,
        BoxPush,
        BoxDrop,
        BoxDie

    };

    private CALNELIA.Audio.AudioDatas _data;
    private CALNELIA.Audio.mAudio _start, _jump, _die,_boxShake,_boxPush,_boxDrop,_boxDie;

    void Awake()
    {
        // Gives the singleton's object a fixed name in the scene hierarchy.
        name = "_Prop26_AudioMng_";

        _data = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        _start = new CALNELIA.Audio.mAudio(gameObject, false, _data.PropDrop);
        _jump = new CALNELIA.Audio.mAudio(gameObject, false, _data.Spring);
        // The die sound is the fourth entry of the Balloon clip array.
        _die = new CALNELIA.Audio.mAudio(gameObject, false, _data.Balloon[3]);
        _boxShake = new CALNELIA.Audio.mAudio(gameObject, false, _data.Shaking);
        _boxPush = new CALNELIA.Audio.mAudio(gameObject, false, _data.Push);
        _boxDrop = new CALNELIA.Audio.mAudio(gameObject, false, _data.PropDrop3);
        _boxDie = new CALNELIA.Audio.mAudio(gameObject, false, _data.PropDie);
    }

    public void Play(ID id)
    {
        switch (id)
        {
            // The default branch serves both ID.Start and any value outside the enum, so an
            // unknown ID still plays the start sound.
            default:
                _start.Play();
                break;
            case ID.Jump:
                _jump.Play();
                break;
            case ID.Die:
                _die.Play();
                break;
            case ID.BoxShake:
                _boxShake.Play();
                break;
            case ID.BoxPush:
                _boxPush.Play();
                break;
            case ID.BoxDrop:
                _boxDrop.Play();
                break;
            case ID.BoxDie:
                _boxDie.Play();
                break;
        }
    }
}
