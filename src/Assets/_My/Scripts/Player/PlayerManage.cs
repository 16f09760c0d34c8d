/*
 * Moves the player's snake one grid unit at a time with eased motion and manages its length.
 * mAwake builds the piece list from SnakeInit and target lists holding one more entry than pieces.
 * Each mUpdate eases every piece from its previous slot toward its target. When a step completes,
 * it snaps the pieces, reads input and shifts the targets back so a new head target enters at the
 * front. mAddBody and the mDeleteBody overloads keep the three lists in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerManage : ManageTemplate<PlayerManage>
{
    bool _pause;
    float _speed;

    List<Transform> _snakeList;
    /// <summary>
    /// Per-step targets: entry i is piece i's destination and entry i+1 is where it starts, so
    /// these lists always hold one more entry than _snakeList.
    /// </summary>
    List<Vector2> _positionList;
    List<Quaternion> _rotationList;

    CALNELIA.Common.Dir _playerDir;

    AnimationCurve _curve;

    /// <summary>
    /// Sorting order for the next added body piece; it counts down from 3000, so newer pieces draw
    /// under older ones.
    /// </summary>
    int _orderLayer = 0;
    Transform _body;
    Transform _bodyGroup;

    /// <summary>
    /// _t is progress through the current step from 0 to 1; _startPos and _startRot are where the
    /// head began that step.
    /// </summary>
    float _t = 0;
    Vector2 _startPos;
    Quaternion _startRot;

    public bool mPause {
        get
        {
            return _pause;
        }
        set
        {
            _pause = value;
        }
    }

    public float Speed
    {
        get
        {
            return _speed;
        }
        set
        {
            _speed = value;
        }
    }

    public List<Transform> mSnakeList
    {
        get
        {
            return _snakeList;
        }
        set
        {
            _snakeList = value;
        }
    }

    public List<Vector2> mPositionList
    {
        get
        {
            return _positionList;
        }
        set
        {
            _positionList = value;
        }
    }

    public List<Quaternion> mRotationList
    {
        get
        {
            return _rotationList;
        }
        set
        {
            _rotationList = value;
        }
    }

    public CALNELIA.Common.Dir PlayerDir
    {
        get
        {
            return _playerDir;
        }
        set
        {
            _playerDir = value;
        }
    }

    public void mAwake()
    {
        ManageTemplate<SnakeInit>.Instance.mInitSnakeSets();

        _pause = false;

        _speed = 6f;
        _orderLayer = 3000;

        _curve = ControllerSingleton<GameMain>.Instance._playerCurve;

        _snakeList = new List<Transform>();
        _positionList = new List<Vector2>();
        _rotationList = new List<Quaternion>();

        // mSnakeSets[1] becomes the parent for added body pieces rather than joining the list; the
        // list starts as the head followed by sets 2, 3 and 4.
        _bodyGroup = ManageTemplate<SnakeInit>.Instance.mSnakeSets[1];

        _snakeList.Add(ManageTemplate<SnakeInit>.Instance.mSnakeSets[0]);
        _snakeList.Add(ManageTemplate<SnakeInit>.Instance.mSnakeSets[2]);
        _snakeList.Add(ManageTemplate<SnakeInit>.Instance.mSnakeSets[3]);
        _snakeList.Add(ManageTemplate<SnakeInit>.Instance.mSnakeSets[4]);

        _t = 0;
        _playerDir = CALNELIA.Common.Dir.Right;
        _startPos = _snakeList[0].position;
        _startRot = _snakeList[0].rotation;

        foreach (var item in _snakeList)
        {
            _positionList.Add(item.position);
            _rotationList.Add(item.rotation);
        }
        // The last piece is added a second time so the target lists end one entry longer, giving
        // the last piece a start point in Movement.
        _positionList.Add(_snakeList[_snakeList.Count - 1].position);
        _rotationList.Add(_snakeList[_snakeList.Count - 1].rotation);
    }

    public void mUpdate()
    {
        if (_pause)
            return;

        Movement();
    }

    public void mFixedUpdate()
    {

    }

    void GetNewLocation() {
        CALNELIA.Common.Dir _dir = ControllerSingleton<InputManage>.Instance.GetInputDir();

        // Null input keeps the current direction, so the snake carries straight on.
        if (_dir != CALNELIA.Common.Dir.Null)
        {
            _playerDir = _dir;
        }

        // Dropping the last entry and inserting a new head target shifts every target back by one:
        // each piece's new start is its old target, and its new target is the old target of the
        // piece ahead.
        _positionList.RemoveAt(_positionList.Count - 1);
        _rotationList.RemoveAt(_rotationList.Count - 1);

        // The new head target is one unit from the head's snapped position along the chosen
        // direction.
        if (_playerDir == CALNELIA.Common.Dir.Up)
        {
            _positionList.Insert(0, new Vector2(_snakeList[0].position.x, _snakeList[0].position.y + 1));
            _rotationList.Insert(0, ManageTemplate<CALNELIA.Common.mGetQuaternion>.Instance.Up);
        }
        if (_playerDir == CALNELIA.Common.Dir.Down)
        {
            _positionList.Insert(0, new Vector2(_snakeList[0].position.x, _snakeList[0].position.y - 1));
            _rotationList.Insert(0, ManageTemplate<CALNELIA.Common.mGetQuaternion>.Instance.Down);
        }
        if (_playerDir == CALNELIA.Common.Dir.Left)
        {
            _positionList.Insert(0, new Vector2(_snakeList[0].position.x - 1, _snakeList[0].position.y));
            _rotationList.Insert(0, ManageTemplate<CALNELIA.Common.mGetQuaternion>.Instance.Left);
        }
        if (_playerDir == CALNELIA.Common.Dir.Right)
        {
            _positionList.Insert(0, new Vector2(_snakeList[0].position.x + 1, _snakeList[0].position.y));
            _rotationList.Insert(0, ManageTemplate<CALNELIA.Common.mGetQuaternion>.Instance.Right);
        }
    }

    bool Movement()
    {
        // The curve shapes the blend. The head moves from _startPos, its previous target, and
        // piece i moves from entry i+1 to entry i.
        _snakeList[0].position = Vector2.Lerp(_startPos, _positionList[0], _curve.Evaluate(_t));
        _snakeList[0].rotation = Quaternion.Lerp(_startRot, _rotationList[0], _curve.Evaluate(_t));

        for (int i = 1; i < _snakeList.Count; i++) {
            _snakeList[i].position = Vector2.Lerp(_positionList[i+1], _positionList[i], _curve.Evaluate(_t));
            _snakeList[i].rotation = Quaternion.Lerp(_rotationList[i+1], _rotationList[i], _curve.Evaluate(_t));
        }

        // With _speed 6, _t reaches 1 after about 1/6 second, so the snake makes about six steps
        // per second.
        _t += Time.deltaTime * _speed;
        if (_t >= 1)
        {
            // Snapping onto the exact targets before choosing new ones keeps small blend errors
            // from building up over many steps.
            _snakeList[0].position = _positionList[0];
            _snakeList[0].rotation = _rotationList[0];
            _startPos = _positionList[0];
            _startRot = _rotationList[0];
            for (int i = 1; i < _snakeList.Count; i++)
            {
                _snakeList[i].position = _positionList[i];
                _snakeList[i].rotation = _rotationList[i];
            }

            GetNewLocation();

            _t = 0;
        }

        return false;
    }

    public bool mAddBody()
    {
        // New pieces go just before the last three pieces, at the current position of the piece
        // they push back. With the starting four pieces insertIndex is 1, between the head and
        // sets[2]; inserting at the same index in the target lists keeps them one entry longer.
        int insertIndex = _snakeList.Count - 3;
        _snakeList.Insert(insertIndex,Instantiate(ManageTemplate<SnakeDatas>.Instance.snakeBodys[PlayerGlobal.mRoleID], _snakeList[insertIndex].position, _snakeList[insertIndex].rotation));
        _positionList.Insert(insertIndex, _snakeList[insertIndex].position);
        _rotationList.Insert(insertIndex, _snakeList[insertIndex].rotation);

        _snakeList[insertIndex].GetComponent<SpriteRenderer>().sortingOrder = _orderLayer--;
        _snakeList[insertIndex].parent = _bodyGroup;

        return true;
    }

    public bool mDeleteBody()
    {
        // Four pieces, the head plus the three starting pieces, is the minimum length.
        if (_snakeList.Count <= 4)
        {
            return false;
        }

        Destroy(_snakeList[1].gameObject);
        _snakeList.RemoveAt(1);
        // RemoveAt uses the already reduced Count: with 5 pieces and 6 entries it removes entry 4,
        // leaving one more entry than pieces.
        _positionList.RemoveAt(_snakeList.Count);
        _rotationList.RemoveAt(_snakeList.Count);

        return true;
    }

    //End Game remove snakes
    public void mDeleteBody(int number)
    {
        // Removes up to number pieces from index 1 and stops early once only four remain.
        for (int i = 0; i < number; i++) {
            if (_snakeList.Count <= 4)
            {
                break;
            }

            Destroy(_snakeList[1].gameObject);
            _snakeList.RemoveAt(1);
            _positionList.RemoveAt(_snakeList.Count);
            _rotationList.RemoveAt(_snakeList.Count);
        }
    }

    public bool mDeleteBody(float delayTime) {
        if (_snakeList.Count <= 4)
        {
            return false;
        }

        // The piece is knocked loose with gravity, spin and an upward push and destroyed only
        // after delayTime. It leaves the lists at once, so Movement stops driving it.
        _snakeList[1].gameObject.GetComponent<CircleCollider2D>().enabled = false;
        _snakeList[1].gameObject.AddComponent<Rigidbody2D>().gravityScale = 9.18f;
        _snakeList[1].GetComponent<Rigidbody2D>().AddTorque(Random.Range(-1000f, 1000f));
        _snakeList[1].GetComponent<Rigidbody2D>().AddForceAtPosition((_snakeList[1].transform.position - new Vector3(Random.Range(-5, 5), -20, 0)) * Random.Range(50, 150), _snakeList[1].transform.position);

        Destroy(_snakeList[1].gameObject, delayTime);
        _snakeList.RemoveAt(1);
        _positionList.RemoveAt(_snakeList.Count);
        _rotationList.RemoveAt(_snakeList.Count);

        return true;
    }

    public bool mDeleteBody_last(float delayTime)
    {
        if (_snakeList.Count <= 4)
        {
            return false;
        }

        // Count - 4 is the piece right before the last three, the slot where mAddBody puts each
        // new piece.
        _snakeList[_snakeList.Count - 4].gameObject.GetComponent<CircleCollider2D>().enabled = false;
        _snakeList[_snakeList.Count - 4].gameObject.AddComponent<Rigidbody2D>().gravityScale = 9.18f;
        _snakeList[_snakeList.Count - 4].GetComponent<Rigidbody2D>().AddTorque(Random.Range(-1000f, 1000f));
        _snakeList[_snakeList.Count - 4].GetComponent<Rigidbody2D>().AddForceAtPosition((_snakeList[_snakeList.Count - 4].transform.position - new Vector3(Random.Range(-5, 5), -20, 0)) * Random.Range(50, 150), _snakeList[_snakeList.Count - 4].transform.position);

        Destroy(_snakeList[_snakeList.Count - 4].gameObject, delayTime);
        _snakeList.RemoveAt(_snakeList.Count - 4);
        _positionList.RemoveAt(_snakeList.Count);
        _rotationList.RemoveAt(_snakeList.Count);

        return true;
    }
}
