/*
 * An alien that drifts between random points and splits when it is hit. Movement runs only after
 * StartMove sets the flag, and it eases from one random target to the next at a steady speed. A
 * hit disables the collider and plays the end animation. Event_Deleted then splits a large alien
 * into two smaller copies, or awards score for a small one, before it removes and destroys itself.
 */
using UnityEngine;
using CALNELIA.Common;

public class Prop28 :PropBase<Prop28>
{
    public float _speed = 1;

    private bool _isMovement;
    private Vector2 _originPos, _targetPos;
    /// <summary>
    /// _t runs from 0 to 1 across one leg; _mult holds that leg's length.
    /// </summary>
    private float _t, _mult;
    private Animator _ani;
    private PropGenerator _pg;

    private Prop28_AudioManager _audioMng;

    void Start()
    {
        _originPos = transform.position;
        Init();
        _ani = GetComponent<Animator>();
        _pg = ManageTemplate<PropGenerator>.Instance;
        _audioMng = ControllerSingleton<Prop28_AudioManager>.Instance;
    }
    void Update()
    {
        if (_isMovement)
        {
            Movement();
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "PropTrigger") 
        {
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            _ani.SetTrigger("end");
        }
    }
    private void Movement()
    {
        // Dividing by the distance keeps the speed at _speed units per second; for example, a
        // 4-unit leg at speed 1 takes 4 s.
        _t += Time.deltaTime * (1 / _mult) * _speed;
        if (_t >= 1)
        {
            transform.position = _targetPos;
            // The reached point becomes the start of the next leg before Init picks a new target.
            _originPos = _targetPos;
            Init();
        }
        else
            transform.position = Vector2.Lerp(_originPos, _targetPos, _t);
    }
    private void Init()
    {
        // The target is drawn from -8 to 8 on both axes.
        _targetPos = new Vector2(Random.Range(-8, 8f), Random.Range(-8, 8f));
        _t = 0;
        _mult = Vector2.Distance(_originPos, _targetPos);
    }
    public void Event_Deleted()
    {
        // Each split shrinks copies by 0.8, so from a scale of 1 the sizes go 1, 0.8, 0.64, 0.512
        // (all split), then 0.4096, which scores instead.
        if (transform.localScale.x >= 0.5f)
        {
            SplitEntity(Vector2.left);
            SplitEntity(Vector2.right);
            _audioMng.Play(Prop28_AudioManager.ID.Hit);
        }
        else
        {
            AddSnakeBody(1);
            SetScore(1, 300);//数字显示部分
            PopupScore(transform.position, 300);
            _audioMng.Play(Prop28_AudioManager.ID.Die);
        }
        CameraShake();
        // Leaves the generator's list before destruction, while the splits are added to that list.
        _pg.RemovePropList(gameObject);
        Destroy(gameObject);
    }
    private void SplitEntity(Vector2 v)
    {
        // Copies appear 2 units to the left and right of this alien.
        Vector2 originPos = (Vector2)transform.position + v * 2;
        GameObject split = Instantiate(gameObject, originPos, Quaternion.identity);
        split.transform.localScale *= 0.8f;
        // The collider is turned back on because the copy is made from this object, whose collider
        // the hit turned off.
        split.GetComponent<CircleCollider2D>().enabled = true;
        _pg.mCurrentPropList.Add(split);
    }

    #region Audio
    public void StartMove()
    {
        _isMovement = true;
    }
    public void Audio_Idle()
    {
        _audioMng.Play(Prop28_AudioManager.ID.Idle);
    }
    #endregion
}
