/*
 * Starts music and panel sounds on this GameObject, then drives the panel sound delay every frame.
 */
using UnityEngine;

public class AudioMain : ControllerSingleton<AudioMain>
{
    private void Start()
    {
        MusicManager.Instance.mStart(this.gameObject);
        PanelOpenAudioManager.Instance.mStart(gameObject);
    }

    void Update()
    {
        PanelOpenAudioManager.Instance.mUpdate();
    }
}
