/*
 * Keeps two guide arrows lined up with the snake's head: one follows the head's x along y 0, the
 * other its y along x 0. mAwake must run first, since it looks up both arrows by scene path.
 */
using UnityEngine;

public class PlayerGuideLine : ManageTemplate<PlayerGuideLine> {

    bool _pause;
    public bool mPause {
        get {
            return _pause;
        }
        set {
            _pause = value; 
        }
    }

    Transform _gH;
    Transform _gV;

    public void mAwake()
    {
        _pause = false;
        _gH = GameObject.Find("GameCanvas/Background/ScendCameraLayer/ArrowH").transform;
        _gV = GameObject.Find("GameCanvas/Background/ScendCameraLayer/ArrowV").transform;
    }

    public void mUpdate()
    {
        // The count check keeps mSnakeList[0] from being read once PlayerDeath has emptied the
        // list.
        if (_pause || ManageTemplate<PlayerManage>.Instance.mSnakeList.Count == 0)
            return;

        _gH.position = new Vector2(ManageTemplate<PlayerManage>.Instance.mSnakeList[0].position.x, 0);
        _gV.position = new Vector2(0, ManageTemplate<PlayerManage>.Instance.mSnakeList[0].position.y);
    }
}
