/*
 * Drives the snake by having each piece chase its target every frame instead of using timed steps.
 * Each mUpdate moves the head a fixed fraction of the way to its target. Once it arrives, the code
 * picks the next direction and shifts the target lists, while every body piece closes the same
 * fraction of its own gap each frame. The target lists hold exactly one entry per piece, and
 * length changes keep that one-to-one count.
 */
using CALNELIA.Common;
using System.Collections.Generic;
using UnityEngine;

public class PlayerManage_old : ManageTemplate<PlayerManage_old>
{
    bool _pause;
    /// <summary>
    /// _interval is the fraction of the remaining gap closed each frame, not a speed in units per
    /// second; mPlayerSpeed exposes it.
    /// </summary>
    float _interval;

    int _orderLayer = 0;
    Transform _body;
    Transform _bodyGroup;

    List<Transform> _snakeList;
    List<Vector2> _positionList;
    List<Quaternion> _rotationList;

    public Dir mSetDir;//设置下一个转向
    public Dir mPlayerDir;//记录玩家的转向
    Dir _tempDir;//记录玩家下一步的动作

    bool _isAudioMove;

    /// <summary>
    /// Insert(int index,)
    /// </summary>
    int _insertIndex = 1;
    #region setting

    public bool mPause
    {
        set
        {
            _pause = value;
        }
        get
        {
            return _pause;
        }
    }

    public float mPlayerSpeed
    {
        set { _interval = value; }
        get { return _interval; }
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
    #endregion

    public void mAwake()
    {
        ManageTemplate<SnakeInit>.Instance.mInitSnakeSets();

        _pause = false;
        _interval = 0.35f;
        _orderLayer = 3000;

        _snakeList = new List<Transform>();
        _positionList = new List<Vector2>();
        _rotationList = new List<Quaternion>();

        _bodyGroup = ManageTemplate<SnakeInit>.Instance.mSnakeSets[1];
        _snakeList.Add(ManageTemplate<SnakeInit>.Instance.mSnakeSets[0]);
        _snakeList.Add(ManageTemplate<SnakeInit>.Instance.mSnakeSets[2]);
        _snakeList.Add(ManageTemplate<SnakeInit>.Instance.mSnakeSets[3]);
        _snakeList.Add(ManageTemplate<SnakeInit>.Instance.mSnakeSets[4]);

        foreach (var item in _snakeList)
        {
            _positionList.Add(item.position);
            _rotationList.Add(item.rotation);
        }

        mSetDir = Dir.Null;

        mPlayerDir = Dir.Right;
        _tempDir = Dir.Null;
    }

    public void mUpdate()
    {
        if (_pause)
            return;

        // HeadMove returns true only on the frame the head reaches its target, so new targets are
        // chosen once per step.
        if (HeadMove())
        {
            SnakeNextPosition();
            // _isAudioMove flips on every completed step.
            if (_isAudioMove)
            {
                _isAudioMove = false;
            }
            else
            {
                _isAudioMove = true;
            }
        }

        HeadRotation();
        BodyMove();
    }

    /// <summary>
    /// Get Dir.
    /// </summary>
    void SnakeNextPosition()
    {
        // A direction placed in mSetDir wins over live input for one step and is then cleared.
        if (mSetDir != Dir.Null)
        {
            _tempDir = mSetDir;
            mSetDir = Dir.Null;
        }
        else
        {
            _tempDir = ControllerSingleton<InputManage>.Instance.GetInputDir();
        }

        if (_tempDir != mPlayerDir)
        {
            mPlayerDir = _tempDir;
        }

        // Dropping the last target and inserting one at the front shifts every target back by one,
        // so each body piece heads to where the piece ahead was going.
        _positionList.RemoveAt(_positionList.Count - 1);
        _rotationList.RemoveAt(_rotationList.Count - 1);
        if (mPlayerDir == Dir.Up)
        {
            _positionList.Insert(0, new Vector2(_snakeList[0].position.x, _snakeList[0].position.y + 1));
            _rotationList.Insert(0, ManageTemplate<mGetQuaternion>.Instance.Up);
        }
        if (mPlayerDir == Dir.Down)
        {
            _positionList.Insert(0, new Vector2(_snakeList[0].position.x, _snakeList[0].position.y - 1));
            _rotationList.Insert(0, ManageTemplate<mGetQuaternion>.Instance.Down);
        }
        if (mPlayerDir == Dir.Left)
        {
            _positionList.Insert(0, new Vector2(_snakeList[0].position.x - 1, _snakeList[0].position.y));
            _rotationList.Insert(0, ManageTemplate<mGetQuaternion>.Instance.Left);
        }
        if (mPlayerDir == Dir.Right)
        {
            _positionList.Insert(0, new Vector2(_snakeList[0].position.x + 1, _snakeList[0].position.y));
            _rotationList.Insert(0, ManageTemplate<mGetQuaternion>.Instance.Right);
        }
    }

    /// <summary>
    /// Head is moving.
    /// </summary>
    bool HeadMove()
    {
        // With _interval 0.35 the gap shrinks to 65% each frame, so a 1-unit step falls below 0.01
        // after 11 frames, about 0.18 s at 60 fps; the head then snaps onto the target.
        if (Vector2.Distance(_positionList[0], _snakeList[0].position) < 0.01f)
        {
            _snakeList[0].position = _positionList[0];

            return true;
        }

        _snakeList[0].position = Vector2.Lerp(_snakeList[0].position, _positionList[0], _interval);
        return false;
    }

    void HeadRotation()
    {
        // When mRotationDValue with tolerance 1 returns true, the head snaps to its target
        // rotation; otherwise it turns by the same fraction it moves.
        if (ManageTemplate<IQuaternions>.Instance.mRotationDValue(_rotationList[0], _snakeList[0].rotation, 1f))
        {
            _snakeList[0].rotation = _rotationList[0];
        }
        else
        {
            _snakeList[0].rotation = Quaternion.Lerp(_snakeList[0].rotation, _rotationList[0], _interval);
        }
    }

    void BodyMove()
    {
        for (int i = 1; i < _snakeList.Count; i++)
        {
            // Body rotation changes only when the z angles differ and snaps once the remaining
            // angle is under 0.01 degrees.
            if (_snakeList[i].rotation.eulerAngles.z != _rotationList[i].eulerAngles.z)
            {
                if (Quaternion.Angle(_snakeList[i].rotation, _rotationList[i]) < 0.01f)
                {
                    _snakeList[i].rotation = _rotationList[i];
                }
                else
                {
                    _snakeList[i].rotation = Quaternion.Lerp(_snakeList[i].rotation, _rotationList[i], _interval);
                }
            }

            // Each body piece chases its own target whether or not the head has arrived, snapping
            // when closer than 0.01.
            if (Vector2.Distance(_snakeList[i].position, _positionList[i]) < 0.01f)
            {
                _snakeList[i].position = _positionList[i];
            }
            else
            {
                _snakeList[i].position = Vector2.Lerp(_snakeList[i].position, _positionList[i], _interval);
            }
        }
    }

    public bool mAddBody()
    {
        // This uses the same insert rule as PlayerManage, before the last three pieces; with four
        // pieces that is index 1.
        _insertIndex = _snakeList.Count - 3;

        _snakeList.Insert(_insertIndex, Instantiate(ManageTemplate<SnakeDatas>.Instance.snakeBodys[PlayerGlobal.mRoleID], _snakeList[_insertIndex].position, _snakeList[_insertIndex].rotation));
        _positionList.Insert(_insertIndex, _snakeList[_insertIndex].position);
        _rotationList.Insert(_insertIndex, _snakeList[_insertIndex].rotation);

        _snakeList[_insertIndex].GetComponent<SpriteRenderer>().sortingOrder = _orderLayer--;
        _snakeList[_insertIndex].parent = _bodyGroup;

        return true;
    }

    public void mDeleteBody(int number)
    {
        for (int i = 0; i < number; i++)
        {
            if (_snakeList.Count <= 4)
            {
                break;
            }

            Destroy(_snakeList[1].gameObject);
            _snakeList.RemoveAt(1);
            // Here the target lists match the piece count, so RemoveAt with the reduced Count
            // drops the last entry; with 5 pieces it removes index 4.
            _positionList.RemoveAt(_snakeList.Count);
            _rotationList.RemoveAt(_snakeList.Count);
        }
    }

    public bool mDeleteBody()
    {
        if (_snakeList.Count <= 4)
        {
            return false;
        }

        Destroy(_snakeList[1].gameObject);
        _snakeList.RemoveAt(1);
        _positionList.RemoveAt(_snakeList.Count);
        _rotationList.RemoveAt(_snakeList.Count);

        return true;
    }
}
