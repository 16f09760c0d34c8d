/*
 * A singleton that spawns a wave from _rs and follows the first snake entry with SmoothDamp. Start
 * fires the wave's "Do" trigger and waits _delayTime seconds. It then plays the die sound through
 * the audio manager and destroys both the eye and the wave. Update destroys both early once the
 * player is dead.
 */
using UnityEngine;
using System.Collections;

using CALNELIA.Audio;

public class Prop17_eye : ControllerSingleton<Prop17_eye>
{
    public Transform _rs;

    public float _delayTime = 20f;

    private Transform _wave;
    private Transform _player;
    private Vector3 _velocity;
    
    //audio
    private AudioGameManager _audioMng;
    private AudioDatas _audioData;
    private mAudio _audio_die;

    void Awake()
    {
        _wave = Instantiate(_rs);
        // The followed transform is read once here, so it stays whatever was first in mSnakeList
        // at wake time.
        _player = ManageTemplate<PlayerManage>.Instance.mSnakeList[0];

        _audioMng = ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<AudioDatas>.Instance;
        _audio_die = new mAudio(_audioMng.gameObject, false, _audioData.PropDie);
    }

    IEnumerator Start()
    {
        _wave.GetComponent<Animator>().SetTrigger("Do");
        yield return new WaitForSeconds(_delayTime);

        _audio_die.Play();
        _audioMng.AddAudioList(_audio_die);
        Destroy(this.gameObject);
        Destroy(_wave.gameObject);
    }

    void Update()
    {
        if (ManageTemplate<PlayerState>.Instance.mIsDead)
        {
            Destroy(this.gameObject);
            Destroy(_wave.gameObject);
            return;
        }

        // The smoothing time is 0.5 seconds. _velocity holds SmoothDamp's state between frames, so
        // it must stay a field.
        transform.position = Vector3.SmoothDamp(transform.position, _player.position, ref _velocity, 0.5f);
    }
}
