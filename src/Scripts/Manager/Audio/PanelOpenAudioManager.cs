/*
 * Plays the panel open and button press sounds. mStart creates both sources on the given object.
 * OpenPanel(delay) only arms a timer, and mUpdate, which AudioMain calls each frame, plays the
 * sound once _time.mDeltaTime(_delayTime) returns true. Only one delayed request is pending at a
 * time; a new one overwrites the delay.
 */
using UnityEngine;
using CALNELIA.Audio;

public class PanelOpenAudioManager
    : ManageTemplate<PanelOpenAudioManager>
{
    mAudio _panelOpen;
    mAudio _buttonDown;
    AudioDatas data;
    ITime _time;
    float _delayTime;
    bool _isDelay;

    public void mStart(GameObject ob)
    {
        data = AudioDatas.Instance;
        _time = new ITime();
        _delayTime = 0f;
        _isDelay = false;

        _panelOpen = new mAudio(ob, false, data.PanelOpen);
        // The half volume is skipped if sound is off when mStart runs, because mAudio.SetVolume is
        // gated.
        _panelOpen.SetVolume(0.5f);
        _buttonDown = new mAudio(ob, false, data.ButtonDown);
    }

    public void mUpdate()
    {
        // While sound is off, a pending delay stays armed and can fire after sound is switched
        // back on.
        if (!AudioGlobal.IsPlaySound)
            return;

        if(_isDelay && _time.mDeltaTime(_delayTime))
        {
            OpenPanel();
            _isDelay = false;
        }
    }

    public void OpenPanel()
    {
        if (!AudioGlobal.IsPlaySound)
            return;

        _panelOpen.Play();
    }

    /// <summary>
    /// A request made while sound is off is dropped entirely.
    /// </summary>
    public void OpenPanel(float delayTime)
    {
        if (!AudioGlobal.IsPlaySound)
            return;

        _delayTime = delayTime;
        _isDelay = true;
    }

    public void ButtonDown()
    {
        if (!AudioGlobal.IsPlaySound)
            return;

        _buttonDown.Play();
    }
}
