/*
 * Moves a prop in straight hops between random points after the player's head or another prop
 * trigger hits it. The hit fires the animator's "start" trigger, shakes the camera and removes the
 * collider, so it reacts only once. StartMove, GiveOut and End are public entry points with no
 * callers here. Each StartMove begins one hop; on arrival the next target is picked and "halo" is
 * fired. After _maxNum hops, the next StartMove fires "end" and drops the prop from the list, and
 * End destroys it.
 */
using UnityEngine;

public class Prop30 : PropBase<Prop30>
{
    public uint _maxNum = 5;
    public float _speed = 1f;
    public GameObject _ob;
    public Transform _point;
    private Animator _ani;
    private uint _counter;
    private bool _isMovement;
    private Vector2 _originPos, _targetPos;
    private float _t, _mult;

    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio_move;
    private CALNELIA.Audio.mAudio _audio_airborne;
    private CALNELIA.Audio.mAudio _audio_die;
    private CALNELIA.Audio.mAudio _audio_hit;

    private void Start()
    {
        _originPos = transform.position;
        Init();
        _ani = gameObject.GetComponent<Animator>();
        _counter = 0;
        _isMovement = false;

        _audioData = CALNELIA.Audio.AudioDatas.Instance;
        _audio_move = new CALNELIA.Audio.mAudio(gameObject, true, _audioData.UFO[0], false);
        _audio_airborne = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.UFO[1], false);
        _audio_die = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.UFO[2], false);
        _audio_hit = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.PowerWave, false);
        new CALNELIA.Audio.mAudio(gameObject, false, _audioData.PropDrop).Play();
    }

    void Update()
    {
        Movement();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "PropTrigger")
        {
            _ani.SetTrigger("start");
            CameraShake();
            DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());

            _audio_hit.Play();
            _audio_move.Play();
        }
    }

    private void Movement()
    {
        if (!_isMovement) return;

        // Dividing by the hop length keeps the speed in world units constant: a 4-unit hop at
        // _speed 1 takes 4 seconds.
        _t += Time.deltaTime * (1 / _mult) * _speed;

        if (_t >= 1)
        {
            transform.position = _targetPos;
            // The point just reached becomes the next hop's origin. Init must run after this so
            // that the new distance is measured from here.
            _originPos = _targetPos;
            Init();
            _isMovement = false;
            _ani.SetTrigger("halo");

            _audio_airborne.Play();
            _audio_move.SetVolume(.2f);
            return;
        }

        transform.position = Vector2.Lerp(_originPos, _targetPos, _t);
    }

    public void GiveOut()
    {
        Instantiate(_ob, _point.position, Quaternion.identity);
    }

    public void StartMove()
    {
        if (_counter >= _maxNum)
        {
            // The count is checked before it is incremented, so with _maxNum 5 five hops run and
            // the sixth call ends the prop.
            DeleteInList(gameObject);
            _ani.SetTrigger("end");

            _audio_die.Play();
            return;
        }

        _isMovement = true;
        _counter++;

        _audio_move.SetVolume(1f);
    }

    public void End()
    {
        Event_Destroy(0);
        DeleteInList(gameObject);
    }

    private void Init()
    {
        // Targets lie in the square from -8 to 8 on both axes. The distance to the target is
        // stored in _mult and sets Movement's step size.
        _targetPos = new Vector2(Random.Range(-8f, 8f), Random.Range(-8f, 8f));
        _t = 0;
        _mult = Vector2.Distance(_originPos, _targetPos);
    }
}
