/*
 * Plays several SAudioData entries together, each on its own source on this GameObject and after
 * its own delayTime. Playback happens on Start when _isOnAwake is set, and again on each Play
 * call.
 */
using UnityEngine;
using System.Collections;
using CALNELIA.Audio;

public class SoundStartButton:
    MonoBehaviour
{
    public SAudioData[] _audioData;
    public bool _isOnAwake;
    mAudio[] _audios;

    private void Start()
    {
        // _audios[i] always pairs with _audioData[i]; PlayAudio relies on this to read the
        // matching delay.
        _audios = new mAudio[_audioData.Length];
        for (int i = 0; i < _audios.Length;i++ )
        {
            _audios[i] = new mAudio(this.gameObject, _audioData[i], false);
            if (_isOnAwake)
                StartCoroutine(PlayAudio(i));
        }
    }

    public void Play()
    {
        if (!AudioGlobal.IsPlaySound)
            return;

        for (int i = 0; i < _audios.Length; i++)
        {
            // The coroutines run independently, so entries with different delays play in sequence.
            StartCoroutine(PlayAudio(i));
        }
    }

    IEnumerator PlayAudio(int index)
    {
        yield return new WaitForSeconds(_audioData[index].delayTime);
        _audios[index].Play();
    }
}
