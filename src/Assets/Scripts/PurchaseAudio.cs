/*
 * Plays the prop sound when the object's y is above 9.4 or below -15.6, skipping it when already
 * triggered and the button is down.
 */
using UnityEngine;

public class PurchaseAudio : PropAudio
{
    protected override void PlayAudio()
    {
        if (transform.position.y > 9.4f || transform.position.y < -15.6f)
        {
            if (_isTrigger && _isBtnDown)
                return;
            
            _audio.Play();
            _isTrigger = true;
        }
    }
}
