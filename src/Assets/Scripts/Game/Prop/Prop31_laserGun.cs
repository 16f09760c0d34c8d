/*
 * Aims a laser from head at the last transform in PlayerManage's snake list and trims the snake
 * while it fires. Start hides the laser, and StartLaser arms the trimming. While armed, each
 * Update moves the end point onto the last list entry and, on each 0.1 s tick from ITime, calls
 * mDeleteBody_last(2) as long as more than four entries remain. At four or fewer, the laser is
 * hidden and "end" is triggered half a second later. Laser runs every frame, whether armed or not.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Prop31_laserGun : MonoBehaviour
{
    public Transform head;
    public Transform _startPoint;
    public Transform _endPoint;
    public Transform _line;
    public Transform _glow;
    private PlayerManage _pm;
    private ITime _time;
    private bool _isDel;
    private Animator _ani;

    CALNELIA.Audio.AudioDatas _audioData;
    CALNELIA.Audio.mAudio _audio_start;
    CALNELIA.Audio.mAudio _audio_loop;

    private void Start()
    {
        _pm = ManageTemplate<PlayerManage>.Instance;
        _time = new ITime();
        _isDel = false;
        _ani = gameObject.GetComponent<Animator>();

        _audioData = CALNELIA.Audio.AudioDatas.Instance;
        _audio_start = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.LaserStart, false);
        _audio_loop = new CALNELIA.Audio.mAudio(gameObject, true, _audioData.LaserLoop, false);

        _audio_start.Play();

        HideLaser();
    }

    private void Update()
    {
        DeleteSnake();
        Laser();
    }

    private void DeleteSnake()
    {
        if (!_isDel) return;

        // The end point follows the current last entry each frame, so it stays on the tail as
        // entries are removed.
        _endPoint.position = _pm.mSnakeList[_pm.mSnakeList.Count - 1].position;

        if (_time.mDeltaTime(.1f))
        {
            // At four or fewer entries the tick stops the laser instead of trimming, so no
            // trimming is done at or below that count.
            if (_pm.mSnakeList.Count > 4)
            {
                _pm.mDeleteBody_last(2);
                return;
            }

            _isDel = false;
            HideLaser();
            StartCoroutine(OnWaitMoment());
        }
    }

    private IEnumerator OnWaitMoment()
    {
        yield return new WaitForSeconds(.5f);
        _ani.SetTrigger("end");
    }

    public void StartLaser() { _isDel = true; }

    //顯示雷射
    public void ShowLaser()
    {
        _startPoint.gameObject.SetActive(true);
        _endPoint.gameObject.SetActive(true);
        _line.gameObject.SetActive(true);
        _glow.gameObject.SetActive(true);

        _audio_loop.Play();
    }

    //隱藏雷射
    public void HideLaser()
    {
        _startPoint.gameObject.SetActive(false);
        _endPoint.gameObject.SetActive(false);
        _line.gameObject.SetActive(false);
        _glow.gameObject.SetActive(false);

        _audio_loop.Stop();
        _audio_start.Play();
    }

    public void OnDestroy()
    {
        Destroy(gameObject);
    }

    private Vector2 GetTargetPos()
    {
        return Vector2.zero;
    }

    private void Laser()
    {
        // The line length is the head-to-end distance minus 2.5, and its x scale is half of that.
        // At 10.5 units apart, the x scale is 4.
        float _distance = Vector2.Distance(head.position, _endPoint.position) - 2.5f;
        _line.localScale = new Vector3(_distance / 2, 1, 1);
        // Turns head so that its local right axis points at the end point.
        head.localRotation = Quaternion.FromToRotation(Vector2.right, _endPoint.position - head.position);
    }
}
