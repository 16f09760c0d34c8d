/*
 * Pulses the sprite's color between a dark red and a brighter red, advancing the blend by 0.02
 * each frame, so each direction takes about 50 frames.
 */
using UnityEngine;

public class HeadPendant : MonoBehaviour {

    public Transform _head;
    float _num = 0;
    SpriteRenderer spriteRender;
    bool _colorSwitch = true;

    void Awake()
    {
        spriteRender = this.gameObject.GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void Update () {
        if (_colorSwitch)
        {
            spriteRender.color = Color.Lerp(new Color(0.44f, 0, 0.15f), new Color(0.93f, 0.15f, 0.15f), _num);
        }
        else
        {
            spriteRender.color = Color.Lerp(new Color(0.93f, 0.15f, 0.15f), new Color(0.44f, 0, 0.15f), _num);
        }
        // Reaching 1 restarts the blend from 0 with the two colors swapped, giving a
        // back-and-forth pulse.
        if (_num >= 1f)
        {
            _num = 0;
            _colorSwitch = !_colorSwitch;
        }
        else
        {
            _num += 0.02f;
        }
    }
}
