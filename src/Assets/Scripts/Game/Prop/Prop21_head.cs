/*
 * A flying prop that trails the player's head, shoots a laser at each gold coin prop it touches
 * and turns that coin into a five-times-value coin. Start fetches the player head and makes one
 * line effect and one explosion effect, which every shot reuses. Each contact runs DoFire and then
 * LineEnd: the line is drawn after 0.1 s and the coin is changed 0.2 s later. The prop lives for
 * _delayTime seconds, plays its death, and is destroyed one second after that. If the player dies
 * first, Update destroys it at once.
 */
using UnityEngine;
using System.Collections;
using CALNELIA.Common;


public class Prop21_head :PropBase<Prop21_head>
{
    public float _delayTime = 20f;
    public Vector3 _offset = new Vector3(0, -1, 0);
    public Transform _orginPoint;
    public GameObject _rsLine, _rsBoom;
    public Sprite _sprite;
    private Transform _effLine, _effBoom;
    private Vector3 _targetPoint;
    private Transform _player;
    /// <summary>
    /// Velocity state that SmoothDamp reads and writes every frame; it must persist between frames
    /// for the follow to stay smooth.
    /// </summary>
    private Vector3 _velocity;//dampV

    //audio
    private AudioGameManager _audioMng;
    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_gun,_audio_bubble,_audio_die;

    void Awake()
    {
        _audioMng =ControllerSingleton<AudioGameManager>.Instance;
        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        _audio_gun = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.LaserGun);
        _audio_bubble = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.Bubble);
        // Hosted on the audio manager's object, not this prop, so the death sound does not sit on
        // the object that Start destroys.
        _audio_die = new CALNELIA.Audio.mAudio(_audioMng.gameObject, false, _audioData.PropDie);
        // Looping propeller sound; no reference is kept because it lives and dies with this
        // object.
        new CALNELIA.Audio.mAudio(gameObject, true, _audioData.Propeller).Play();
    }

    private IEnumerator Start()
    {
        // Placeholder target until the first coin contact overwrites it.
        _targetPoint = Vector3.right;
        _player = ManageTemplate<PlayerManage>.Instance.mSnakeList[0];
        // Both effects are created once here; every shot moves and retriggers these same two
        // instances.
        _effLine = Instantiate(_rsLine).transform;
        _effBoom = Instantiate(_rsBoom).transform;

        //die
        yield return new WaitForSeconds(_delayTime);
        gameObject.GetComponent<Animator>().SetTrigger("die");//die
        _audio_die.Play();
        _audioMng.AddAudioList( _audio_die);

        // The one-second wait lets the death animation and sound run before the object is removed.
        yield return new WaitForSeconds(1);//time for audio
        Destroy(gameObject);
        // The effects get two seconds so an animation already started on them can finish.
        Destroy(_effLine.gameObject, 2);
        Destroy(_effBoom.gameObject, 2);
    }
    void Update()
    {
        // Player death ends the prop at once, skipping the timed death sequence in Start.
        if (ManageTemplate<PlayerState>.Instance.mIsDead == true)
        {
            Destroy(gameObject);
            Destroy(_effLine.gameObject, 2);
            Destroy(_effBoom.gameObject, 2);
            return;
        }
        // Eases toward the head in about 0.5 s, so the prop lags behind the player rather than
        // sitting on it.
        transform.position = Vector3.SmoothDamp(transform.position, _player.position, ref _velocity, 0.5f);//赋予平滑的值到一个时间段内
    }

    //碰撞判定
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only gold coin clones, matched by their instance name, are shot at.
        if (other.name == "prop00(Clone)")
        {
            // Stored in the field, not only passed along, because DoFire aims with _targetPoint
            // after its delay.
            _targetPoint = other.transform.position;
            StartCoroutine(DoFire(other.transform));
        }
    }
    IEnumerator DoFire(Transform ob)
    {
        yield return new WaitForSeconds(0.1f);
        _effLine.position = _orginPoint.position;
        _effLine.rotation = Quaternion.Euler(new Vector3(0, 0, ManageTemplate<CALNELIA.Common.mVector3ToQuaternion>.Instance.mVector3ToAngle(_orginPoint.position, _targetPoint)));
        // The line sprite is stretched along x to the shot distance; for example a target 10 units
        // away gives an x scale of 2.2.
        _effLine.localScale = new Vector3(Vector3.Distance(_orginPoint.position, (Vector2)_targetPoint) * 0.22f, 3, 3);//长度
        _effLine.GetComponent<Animator>().SetTrigger("Do");
        // Takes a copy of the target point now, so the explosion position is fixed at this moment.
        StartCoroutine(LineEnd(ob, _targetPoint));
        _audio_gun.Play();
    }
    IEnumerator LineEnd(Transform ob, Vector3 pos)
    {
        yield return new WaitForSeconds(0.2f);
        _effBoom.position = pos + _offset;
        _effBoom.GetComponent<Animator>().SetTrigger("Do");
        // Multiplies the coin's payout; a coin touched twice is multiplied twice, e.g. 100 becomes
        // 500 and then 2500.
        ob.GetComponent<Prop00>()._increaseGoldNumber *= 5;
        ob.GetChild(0).GetComponent<SpriteRenderer>().sprite = _sprite;//图片

        // Takes the coin out of the tracked prop list, so floor logic that scans that list no
        // longer handles it.
        DeleteInList(ob.gameObject);

        _audio_bubble.Play();
    }
    Vector3 GetGodPos()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
}
