/*
 * A coin prop. It plays a drop sound on Awake. When the snake's head or another prop's trigger
 * first touches it, it pops up and adds its gold and score, grows the snake by one, leaves the
 * generator's list and dies after 0.5 s with a coin sound.
 */
using UnityEngine;

/// <summary>
/// 金币: Gold +5, Scores +1
/// </summary>
public class Prop00 : PropBase<Prop00>
{
    #region Public Field
    public int _increaseGoldNumber = 5;
    #endregion


    #region Private Field
    private int _increaseScore = 1;
    private int _increaseBody = 1;
    private float _destroyTime = 0.5f;
    private bool _isTrigger;

    //audio
    private AudioCoinManager _audioMng;
    #endregion


    #region Unity Event
    void Awake()
    {
        _isTrigger = false;

        _audioMng = ControllerSingleton<AudioCoinManager>.Instance;
        _audioMng.Drop();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The flag stops a second touch from paying again while the die animation plays out.
        if (_isTrigger)
            return;

        if (other.tag == "PlayerHeadTrigger" || other.tag == "PropTrigger")
        {
            _isTrigger = true;
            PopupScore(transform.position, _increaseGoldNumber);//加分跳字效果
            SetScore(_increaseScore, _increaseGoldNumber);
            AddSnakeBody(_increaseBody);

            DeleteInList(gameObject);//删除物体
            DestroyCollider(gameObject.GetComponent<Collider2D>());
            gameObject.GetComponent<Animator>().SetTrigger("die");
            Event_Destroy(_destroyTime);

            _audioMng.Play(0);
        }
    }
    #endregion
}
