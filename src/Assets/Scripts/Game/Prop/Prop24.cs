/*
 * A hopping creature that jumps two grid cells at a time, turns back at the edges of the play
 * area, and bursts into eight gold coins when it is hit. Start launches the Jump coroutine, which
 * each second picks a destination with CalMoveDir and starts a Movement coroutine. Both coroutines
 * stop when the _stopIEnumerator flag is set by a hit. Event_Die spawns the coins and destroys
 * _ob, the object that actually moves. All sounds go through the shared Prop26_AudioManager.
 */
using UnityEngine;
using System.Collections;

public class Prop24 :PropBase<Prop24>
{
    public float _speed = 5f;
    public int _jumpGrid = 2;//跳自己格子数量
    public Transform _ob;//改变位置对象
    public GameObject _sub;//gold

    public GameObject _rs;
    public float _goldDistance = 2;
    public int _gold = 300;

    /// <summary>
    /// Index order matters: CalMoveDir uses 2 for left, 3 for right, 1 for down and 0 for up when
    /// it turns back at an edge.
    /// </summary>
    private Vector3[] _dirs = new Vector3[] { Vector2.up, Vector2.down, Vector2.left, Vector2.right };
    /// <summary>
    /// Four points two units out on the axes and four diagonal neighbours, all scaled later by
    /// _goldDistance.
    /// </summary>
    private Vector3[] _goldPos = new Vector3[] { Vector2.up * 2, Vector2.down * 2, Vector2.left * 2, Vector2.right * 2, Vector2.up + Vector2.left, Vector2.up + Vector2.right, Vector2.down + Vector2.left, Vector2.down + Vector2.right };
    private int _index;

    private Animator _ani;
    private GameObject _coin;

    private Transform[] _golds;
    private Vector3 _endPos;
    private float _jumpDis;
    private int _moveCount;

    private bool _stopIEnumerator;

    private Prop26_AudioManager _audioMng;

    void Awake()
    {
        _ani = gameObject.GetComponent<Animator>();
        _endPos = new Vector3();
        _index = UnityEngine.Random.Range(0, 4);
    }
    void Start()
    {
        _audioMng = ControllerSingleton<Prop26_AudioManager>.Instance;
        _audioMng.Play(Prop26_AudioManager.ID.Start);
        StartCoroutine(Jump());
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "PropTrigger") 
        {
            // Setting the flag ends both coroutines on their next check.
            _stopIEnumerator = true;
            _ani.SetTrigger("die");
            CameraShake();
            DeleteInList(_ob.gameObject);//从地板生成器栈里移除
            DestroyCollider<CircleCollider2D>(gameObject.GetComponent<CircleCollider2D>());
            _audioMng.Play(Prop26_AudioManager.ID.Die);
        }
    }
    IEnumerator Jump()
    {
        while (true)
        {
            if (_stopIEnumerator)
                yield break;

            CalMoveDir();

            _ani.SetTrigger("jump");
            StartCoroutine(Movement());
            _audioMng.Play(Prop26_AudioManager.ID.Jump);
            // One jump per second; each Movement finishes well before the next starts when _speed
            // is 5.
            yield return new WaitForSeconds(1f);
            yield return null;
        }
    }
    IEnumerator Movement()
    {
        while (true)
        {
            if (_stopIEnumerator)
                yield break;
            // The step is _jumpDis * _speed per second, so a jump lasts 1/_speed seconds, 0.2 s at
            // the default speed.
            _ob.position = Vector2.MoveTowards(_ob.position, _endPos, _jumpDis * _speed * Time.deltaTime);
            if (Vector2.Distance(_ob.position, _endPos) < 0.01f)
            {
                _ob.position = _endPos;
                yield break;
            }
            yield return null;
        }
    }
    void CalMoveDir()//计算移动方向
    {
        // The direction is re-rolled every third call: _moveCount goes 0, 1, 2, then a new index
        // and back to 0.
        if (_moveCount > 1)
        {
            _index = Random.Range(0, 4);
            _moveCount = 0;
        }
        else
            _moveCount++;
        _endPos = _ob.position + _dirs[_index] * _jumpGrid;

        // If the hop would leave the range of -6 to 6, it is redirected the opposite way; for
        // example, x = 5 going right to 7 becomes a hop left to 3.
        if (_endPos.x > 6)
        {
            _endPos = _ob.position + _dirs[2] * _jumpGrid;
        }
        else if (_endPos.x < -6)
        {
            _endPos = _ob.position + _dirs[3] * _jumpGrid;
        }
        else if (_endPos.y > 6)
        {
            _endPos = _ob.position + _dirs[1] * _jumpGrid;
        }
        else if (_endPos.y < -6)
        {
            _endPos = _ob.position + _dirs[0] * _jumpGrid;
        }
        _jumpDis = Vector2.Distance(_ob.position, _endPos);
    }
    void Event_Die()
    {
        // One coin for each of the eight offsets; with _goldDistance 2, the axis coins land 4
        // units out.
        for (int i = 0; i < 8; i++)
        {
            _coin = Instantiate(_rs, transform.position + _goldPos[i] * _goldDistance, Quaternion.identity);
            _coin.GetComponent<Prop00>()._increaseGoldNumber = _gold;
        }
        // Destroys the moving parent object, which also removes this child.
        Event_Destroy(_ob.gameObject, 0f);
    }
}
