/*
 * Fades the attached sprite in or out: each time the ITime check passes, _num moves by 0.1 times
 * mIsShow and is clamped to 0..1 as the alpha, so mIsShow 1 fades in over ten steps, -1 fades out
 * and 0 holds.
 */
using UnityEngine;

public class InsideEffect : MonoBehaviour {

    [HideInInspector]
    public float mIsShow { set; get; }

    float _speed = 0f;
    float _waitTime = 0f;

    SpriteRenderer _insideImg;
    ITime _time;

    private float _insideAlpha
    {
        set { 
            _insideImg.color = new Color(1, 1, 1, value);
        }
        get {
            return _insideImg.color.a;
        }
    }

    float _num = 0f;

    void Awake()
    {
        mIsShow = 0f;

        _speed = 0.1f;
        _waitTime = 0.01f;

        _insideImg = transform.GetComponent<SpriteRenderer>();
        _time = new ITime();
    }

	void Update()
    {
        if (_time.mDeltaTime(_waitTime))
        {
            _num += _speed * mIsShow;

            if (_num >= 1f)
                _insideAlpha = _num = 1f;
            else if (_num <= 0f)
                _insideAlpha = _num = 0f;
            else
                _insideAlpha = _num;
        }
    }
}
