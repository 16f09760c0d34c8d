/*
 * Scatters the snake's pieces when the player dies and removes them once they leave the play area.
 * AddForceForSnake takes PlayerManage's own piece list, pauses movement and the guide line, and
 * gives each piece gravity, spin and an upward push. From then on each mFixedUpdate destroys
 * pieces that are off screen, and once none remain it empties PlayerManage's lists and stops
 * checking.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerDeath : ManageTemplate<PlayerDeath>
{
    List<Transform> _list;
    bool _isCheckDelete;

    PlayerManage _player;
    PlayerGuideLine _followArrow;

    public void mAwake()
    {
        _list = new List<Transform>();
        _isCheckDelete = false;

        _player = ManageTemplate<PlayerManage>.Instance;
        _followArrow = ManageTemplate<PlayerGuideLine>.Instance;
    }

    public void mFixedUpdate()
    {
        if (_isCheckDelete)
        {
            CheckDestroy();
        }
    }

    public void AddForceForSnake()
    {
        // Init points _list at the same list object PlayerManage holds, so later removals here
        // shrink that list too.
        Init();

        if (_list.Count == 0)
            return;

        for (int i = 0; i < _list.Count; i++)
        {
            // The head's existing Rigidbody2D is switched out of kinematic mode; body pieces get a
            // new one.
            if (i == 0)
            {
                _list[i].GetComponent<Rigidbody2D>().isKinematic = false;
                _list[i].GetComponent<Rigidbody2D>().gravityScale = 9.18f;
            }
            else
            {
                _list[i].gameObject.AddComponent<Rigidbody2D>().gravityScale = 9.18f;
            }

            _list[i].GetComponent<Rigidbody2D>().AddTorque(Random.Range(-1000f, 1000f));
            // The force is the piece's position minus (r, -20, 0) with r from -5 to 4, so its y
            // part is the piece's height plus 20 and mostly points up; it is scaled by an integer
            // from 50 to 149.
            _list[i].GetComponent<Rigidbody2D>().AddForceAtPosition((_list[i].transform.position - new Vector3(Random.Range(-5, 5), -20, 0)) * Random.Range(50,150), _list[i].transform.position);
        }

        _isCheckDelete = true;
    }

    void CheckDestroy()
    {
        int i = 0;
        while (true)
        {
            // When the last piece is removed, i 0 is not below Count 0, so the method returns and
            // this cleanup runs on the next fixed step.
            if (_list.Count == 0)
            {
                Debug.Log("All the snakes has been removed!" +
                    "  \n_list.count : " + _list.Count);
                _list.Clear();
                _player.mSnakeList.Clear();
                _player.mPositionList.Clear();
                _player.mRotationList.Clear();
                _isCheckDelete = false;
                return;
            }

            // Pieces outside x -20..20 or below y -30 are destroyed; i is not advanced after
            // RemoveAt because the next piece shifts into slot i.
            if (_list[i].transform.position.x < -20f || _list[i].transform.position.x > 20f || _list[i].transform.position.y < -30f)
            {
                Destroy(_list[i].gameObject);
                _list.RemoveAt(i);
            }
            else
                i++;

            if (i >= _list.Count) {
                return;
            }
        }
    }

    void Init()
    {
        _list = _player.mSnakeList;
        Debug.Log("The number of elements in the list is: " + _list.Count);

        _player.mPause = true;
        _followArrow.mPause = true;

        // Turning off the head's collider and its second child's collider keeps them from
        // colliding or triggering while the pieces fall.
        _list[0].GetComponent<CircleCollider2D>().enabled = false;
        _list[0].GetChild(1).GetComponent<CircleCollider2D>().enabled = false;
    }
}
