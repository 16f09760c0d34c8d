/*
 * A crate that breaks after three hits and throws five aliens in arcs. Each hit from the player
 * head or another prop plays the next hit animation, a push sound and a camera shake. The third
 * hit starts InitAlien, which launches the aliens and starts the death animation. Event_Die then
 * removes and destroys the parent _ob.
 */
using UnityEngine;
using System.Collections;
using CALNELIA.Common;


public class Prop26 :PropBase<Prop26>
{
    public GameObject _ob;
    public Transform _mouth;//出生点
    public GameObject _alien;
    public Sprite _alienTex;

    /// <summary>
    /// Hit counter; InitAlien sets it to 4, so later contacts match no branch but still play the
    /// push sound and shake.
    /// </summary>
    private int _state;//出现金币个数 状态 0-3 个
    private Animator _ani;
    private GameObject _res;
    private GameObject _propEffect;

    private Prop26_AudioManager _audioMng;

    void Start()
    {
        _ani = gameObject.GetComponent<Animator>();
        _res = Resources.Load<GameObject>("Prefabs/Props/PropParaCurve");
        _audioMng = ControllerSingleton<Prop26_AudioManager>.Instance;
        _audioMng.Play(Prop26_AudioManager.ID.BoxDrop);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger" || other.tag == "PropTrigger") 
        {
            if (_state == 0)
            {
                _ani.SetTrigger("hit1");
            }
            else if (_state == 1)
            {
                _ani.SetTrigger("hit2");
            }
            else if (_state == 2)
            {
                _ani.SetTrigger("hit3");
                StartCoroutine(InitAlien());
            }
            _audioMng.Play(Prop26_AudioManager.ID.BoxPush);
            CameraShake();
            _state++;
        }       
    }
    private void LaunchGold()
    {
        _propEffect = Instantiate(_res, _mouth.position, Quaternion.identity);
        // Each emitter flies the alien sprite from the mouth to a random grid point from -6 to 6,
        // starting upward; the last two numbers are passed through as given.
        _propEffect.GetComponent<PropEmitter>().mStart(_alien, _alienTex, _mouth.position, ManageTemplate<IGrid>.Instance.mGetRandomPos(new IRect(-6, 6, -6, 6)), Dir.Up, 5.5f, 1.5f);
    }
    IEnumerator InitAlien()
    {
        // Five launches 0.1 s apart; the death trigger comes after the last one.
        for (int i = 0; i < 5; i++)
        {
            LaunchGold();
            yield return new WaitForSeconds(0.1f);
        }

        _ani.SetTrigger("die");
        _state = 4;
        _audioMng.Play(Prop26_AudioManager.ID.BoxDie);
    }
    void Event_Die()
    {
        // Removes the parent from the prop list before destroying it.
        DeleteInList(_ob);
        Event_Destroy(_ob, 0f);
    }

    #region Audio
    public void Audio_Idle()
    {
        _audioMng.Play(Prop26_AudioManager.ID.BoxShake);
    }
    #endregion
}
