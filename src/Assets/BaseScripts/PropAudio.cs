/*
 * Plays the window-edge sound when this object is outside the x range -30 to -11. While the mouse
 * button stays down it plays at most once; releasing the button allows it again. Start and
 * PlayAudio are virtual so subclasses can change the sound or the condition.
 */
using CALNELIA.Audio;
using UnityEngine;

public class PropAudio : MonoBehaviour {
    protected AudioDatas _data;
    protected mAudio _audio;
    protected bool _isBtnDown;
    protected bool _isTrigger;

    protected virtual void Start ()
    {
        _data = ManageTemplate<AudioDatas>.Instance;
        _audio = new mAudio(gameObject, false, _data.WindowEdge,false);
        _isBtnDown = _isTrigger = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
            _isBtnDown = true;

        if (Input.GetMouseButtonUp(0))
        {
            _isBtnDown = false;
            _isTrigger = false;
        }

        // Nothing new starts while the sound is still playing.
        if (_audio.IsPlay()) return;

        PlayAudio();
    }

    protected virtual void PlayAudio()
    {
        if (transform.position.x > -11 || transform.position.x < -30)
        {
            // While the button is held after a play, the sound does not repeat. With no press it
            // can replay each time the last one ends.
            if (_isTrigger && _isBtnDown) return;
            _audio.Play();
            _isTrigger = true;
        }
    }
}
