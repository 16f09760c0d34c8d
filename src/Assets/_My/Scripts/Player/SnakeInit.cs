/*
 * Builds the snake's scene objects from SnakeDatas prefabs and exposes the parts other managers
 * use. mInitSnakeSets replaces any earlier copy of the snakeSets prefab and records its parts by
 * child index: the head slot, the body group, three tail slots, the ring and the pointer group.
 * PlayerManage reads these into its piece list. mInitSnake fills the slots with the role's head
 * and three body sprites, so mInitSnakeSets must run before it.
 */
using UnityEngine;

public class SnakeInit : ManageTemplate<SnakeInit>
{
    Transform[] _snakeSets;
    Transform[] _snake;
    Transform snakePrefab;
    Transform _ring;
    Transform _pointerSets;


    public SnakeInit()
    {
        snakePrefab = null;

        _snakeSets = new Transform[5];
        _snake = new Transform[4];

        _ring = null;
        _pointerSets = null;
    }

    public Transform[] mSnakeSets
    {
        get { return _snakeSets; }
        set { _snakeSets = value; }
    }

    public Transform[] mSnake
    {
        get { return _snake; }
        set { _snake = value; }
    }

    public Transform mSnakePrefab
    {
        get { return snakePrefab; }
    }

    public Transform mRing
    {
        get {
            return _ring;
        }
    }

    public Transform mPointerSets
    {
        get
        {
            return _pointerSets;
        }
    }

    public void mInitSnakeSets()
    {
        // Destroying the previous copy means repeated calls leave a single snake in the scene.
        if (snakePrefab != null)
        {
            Object.Destroy(snakePrefab.gameObject);
        }

        //生成蛇
        snakePrefab = Object.Instantiate<Transform>(ManageTemplate<SnakeDatas>.Instance.snakeSets);
        snakePrefab.name = "Snake";
        _snakeSets[0] = snakePrefab.GetChild(0);
        _snakeSets[1] = snakePrefab.GetChild(1);
        _snakeSets[2] = snakePrefab.GetChild(2).GetChild(0);
        _snakeSets[3] = snakePrefab.GetChild(2).GetChild(1);
        _snakeSets[4] = snakePrefab.GetChild(2).GetChild(2);

        _ring = snakePrefab.GetChild(0).GetChild(0).GetChild(0);

        _pointerSets = snakePrefab.GetChild(3);
    }

    public void mInitSnake()
    {
        _snake[0] = Object.Instantiate<Transform>(ManageTemplate<SnakeDatas>.Instance.snakeHeads[PlayerGlobal.mRoleID]);
        _snake[0].parent = _snakeSets[0].GetChild(0);
        HelperClass.ResetParm(_snake[0]);

        for (int i = 0; i < 3; i++)
        {
            _snake[i + 1] = Object.Instantiate<Transform>(ManageTemplate<SnakeDatas>.Instance.snakeBodys[PlayerGlobal.mRoleID]);
            _snake[i + 1].parent = _snakeSets[(i + 2)];
            // Starting body sprites get sorting order 500, below the orders from 3000 downward
            // that PlayerManage gives added pieces.
            _snake[i + 1].GetComponent<SpriteRenderer>().sortingOrder = 500;
            HelperClass.ResetParm(_snake[i + 1]);
        }
    }
}
