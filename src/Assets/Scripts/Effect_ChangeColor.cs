/*
 * Flashes an Image: mDo sets it to a given color at once, then Update fades it back to the color
 * it had at Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect_ChangeColor : MonoBehaviour
{
    public float _speed;

    private bool _isStart;
    private Color _color;
    private Color _baseColor;
    private float _time;
    private Image _img;

    void Awake()
    {
        _isStart = false;
        _time = 0;
        _img = GetComponent<Image>();
        _baseColor = _img.color;
    }

    void Update()
    {
        if(_isStart)
        {
            // The fade lasts 1/_speed seconds, half a second at _speed 2.
            _time += _speed * Time.deltaTime;
            _img.color=Color.Lerp(_color, _baseColor, _time);

            if(_time > 1)
            {
                _time = 0;
                _isStart = false;
            }
        }
    }

    public void mDo(Color color)
    {
        _isStart = true;
        _img.color=_color= color;
    }
}
