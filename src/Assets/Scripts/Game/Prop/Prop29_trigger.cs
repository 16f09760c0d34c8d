/*
 * Enlarges the head of the first snake in PlayerManage, then shrinks it a step each time a
 * Prop-tagged collider hits this trigger. Start disables the head check and the snake's
 * CircleCollider2D trigger, and a coroutine grows the head from scale 1 toward 6. This object's
 * own scale copies the head's at every step. After 150 hits, or once the countdown has ended, the
 * next hit sets the scale back to 1, re-enables both checks and destroys the prop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Prop29_trigger : PropBase<Prop29_trigger>
{
    public AnimationCurve _maxCurve;
    public float _speed = 5f;
    private Transform _hero;
    private Transform _trigger;
    private float _origin;
    private float _target;
    private float _maxCount;
    private float _scaleValue;
    private float _time;
    private float _scale;
    private uint _counter;
    private CountdownPanel _cp;

    private AudioGameManager _audioMng;
    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_bigHead;
    private CALNELIA.Audio.mAudio _audio_die;

    protected virtual void Start()
    {
        _hero = ManageTemplate<PlayerManage>.Instance.mSnakeList[0].GetChild(0);
        _trigger = ManageTemplate<PlayerManage>.Instance.mSnakeList[0].GetChild(1);
        _origin = 1;
        _target = 5;

        _time = 0;
        _scale = 0;
        _counter = 0;
        _maxCount = 150;
        // Shrink step per hit: (5 - 1) / 150 ≈ 0.0267, so 150 hits take 4 off the scale.
        _scaleValue = (_target - _origin) / _maxCount;

        _cp = CountdownPanel.Instance;

        PlayerHeadCollider.Instance.mIsCheck = false;
        _trigger.GetComponent<CircleCollider2D>().enabled = false;
        StartCoroutine(DoEnlargeHead());

        _audioMng = AudioGameManager.Instance;
        _audioData = CALNELIA.Audio.AudioDatas.Instance;
        _audio_bigHead = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.BigHead, false);
        _audio_die = new CALNELIA.Audio.mAudio(_audioMng.gameObject, false, _audioData.PropDie, false);

        _audio_bigHead.Play();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Prop")
        {
            // The count is checked before it is incremented, so the 151st hit, or any hit after
            // the countdown ends, ends the effect. The scale is then set straight to 1, not to
            // whatever the shrinking had reached.
            if (_counter >= _maxCount || _cp.mGetEnd())
            {
                _hero.localScale = new Vector3(_origin, _origin, _origin);
                PlayerHeadCollider.Instance.mIsCheck = true;
                _trigger.GetComponent<CircleCollider2D>().enabled = true;
                _audio_die.Play();
                _audioMng.AddAudioList(_audio_die);
                Event_Destroy(0);
            }
            else
            {
                _counter++;
                _hero.localScale -= Vector3.one * _scaleValue;
                transform.localScale = _hero.localScale;
            }
        }
    }

    private IEnumerator DoEnlargeHead()
    {
        while (true)
        {
            _time += Time.deltaTime * _speed;
            // At _speed 5 the curve is played over about 0.2 s. Its value is multiplied by 5 and
            // offset by 1, so a curve running from 0 to 1 gives scales from 1 to 6.
            _scale = (_maxCurve.Evaluate(_time) * _target) + _origin;

            if (_time >= 1)
            {
                // Snaps to exactly 6, so the final size doesn't depend on how far the last frame
                // overshot 1 on the curve.
                _hero.localScale = new Vector3(_target + _origin, _target + _origin, _target + _origin);
                transform.localScale = _hero.localScale;

                _time = 0;
                _scale = 0;
                yield break;
            }

            _hero.localScale = new Vector3(_scale, _scale, _scale);
            transform.localScale = _hero.localScale;
            yield return null;
        }
    }
}
