/*
 * Holds mAudio instances passed to AddAudioList. Each frame it destroys the AudioSource of any
 * that is not playing and drops it from the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioGameManager :
    ControllerSingleton<AudioGameManager>
{
    List<CALNELIA.Audio.mAudio> _list;

    private void Awake()
    {
        _list = new List<CALNELIA.Audio.mAudio>();
    }

    private void Update()
    {
        if (_list.Count == 0)
            return;

        for (int i = 0; i < _list.Count; i++)
        {
            if(!_list[i].IsPlay())
            {
                Destroy(_list[i].source);
                // After RemoveAt, the entry that shifts into slot i is skipped by i++ and gets
                // checked on the next frame.
                _list.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// The audio should already be playing, or the next Update removes it.
    /// </summary>
    public void AddAudioList(CALNELIA.Audio.mAudio audio)
    {
        _list.Add(audio);
    }
}
