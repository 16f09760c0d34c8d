/*
 * A wave that SetPosition moves to the Prop17_eye singleton's position while playing the wave
 * sound. Any collider named "prop00(Clone)" that enters it spawns _rs at that collider's position
 * with a drip sound. The eye reference is fetched in Start, so SetPosition relies on Start having
 * run.
 */
using UnityEngine;

using CALNELIA.Audio;

public class Prop17_lightwave : PropBase<Prop17_lightwave>
{
    public GameObject _rs;

    private Prop17_eye _eye;

    //audio
    private AudioDatas _audioData;
    private mAudio _audio_drip;
    private mAudio _audio_wave;

    void Start()
    {
        _eye = ControllerSingleton<Prop17_eye>.Instance;

        _audioData = ManageTemplate<AudioDatas>.Instance;
        _audio_drip = new mAudio(this.gameObject, false, _audioData.DripBomb);
        _audio_wave = new mAudio(this.gameObject, false, _audioData.PowerWave);
    }

    public void SetPosition()
    {
        transform.position = _eye.transform.position;
        _audio_wave.Play();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The match is by exact object name, so only clones of that prefab count.
        if (other.name == "prop00(Clone)")
        {
            Instantiate(_rs, other.transform.position, Quaternion.identity);
            _audio_drip.Play();
        }
    }
}
