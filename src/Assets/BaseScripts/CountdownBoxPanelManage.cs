/*
 * Plays one of two countdown sounds on this object. Both players are built in Start, so Play only
 * works after Start has run.
 */
using UnityEngine;
using CALNELIA.Audio;

public class CountdownBoxPanelManage : ControllerSingleton<CountdownBoxPanelManage> {
    private AudioDatas _data;
    private mAudio[] _audios;

    void Start ()
    {
        _data = ManageTemplate<AudioDatas>.Instance;
        _audios = new mAudio[2] { new mAudio(gameObject, false, _data.CountDown[0], false),
                   new mAudio(gameObject, false, _data.CountDown[1], false)
    };
    }


    /// <summary>
    /// id indexes the two players, so only 0 and 1 are valid.
    /// </summary>
    public void Play(int id = 0)
    {
        _audios[id].Play();
    }
}
