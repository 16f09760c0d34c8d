/*
 * Wraps one SAudioData in an mAudio on this GameObject. The clip plays after the data's delayTime,
 * through a coroutine started on Start when _isOnAwake is set, or by Play.
 */
using UnityEngine;
using System.Collections;
using CALNELIA.Audio;

public class SoundSimple
    : ControllerSingleton<SoundSimple>
{   
    public SAudioData _audioData;
    
    public bool _isOnAwake;
    mAudio _audios;

	private void Start()
    {
        // The final false marks this as a sound effect, so every mAudio call is gated by
        // AudioGlobal.IsPlaySound.
        _audios = new mAudio(this.gameObject,_audioData,false);
        if (_isOnAwake)
            StartCoroutine(PlayAudio());
	}

    public void Play()
    {
        if (!AudioGlobal.IsPlaySound)
            return;

        // Each call starts its own coroutine. Two quick calls both fire after the delay, and the
        // second restarts the same source.
        StartCoroutine(PlayAudio());
    } 

    IEnumerator PlayAudio()
    {
        yield return new WaitForSeconds(_audioData.delayTime);
        // mAudio.Play checks the sound switch again, so sound turned off during the wait
        // suppresses the play.
        _audios.Play();
    }

    public void SetVolume(float volume)
    {
        if (!AudioGlobal.IsPlaySound)
            return;

        _audios.SetVolume(volume);
    }

    public void Pause(bool _isPause)
    {
        if (!AudioGlobal.IsPlaySound)
            return;

        _audios.Pause(_isPause);
    }

    public void SetClip(AudioClip clip)
    {
        if (!AudioGlobal.IsPlaySound)
            return;

        _audios.SetClip(clip);
    }
}
