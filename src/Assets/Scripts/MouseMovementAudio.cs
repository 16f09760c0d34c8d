/*
 * Plays a sound at half volume when the left button is released away from where it was pressed, so
 * drags make a sound and still clicks do not.
 */
using UnityEngine;
using CALNELIA.Audio;

/// <summary>
/// mouse movenent audio
/// </summary>
public class MouseMovementAudio : MonoBehaviour
{
    #region PrivateVariables
    private SoundSimple _audio;
    private Vector2 _pos;
    #endregion

    #region UnityEvent
    void Start()
    {
        _audio = gameObject.GetComponent<SoundSimple>();
        _audio.SetVolume(0.5f);
        _pos = Vector2.zero;
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            _pos = Input.mousePosition;
        }

        if(Input.GetMouseButtonUp(0))
        {
            // Casting drops z from the mouse position.
            if(_pos != (Vector2)Input.mousePosition)
            {
                _audio.Play();
            }
        }
    }
    #endregion
}
