/*
 * A prop the snake head eats in three bites while staying in contact with it. The trigger enter
 * and exit handlers only set or clear _isTrigger. The Do coroutine polls that flag every frame and
 * acts on it.
 */
using UnityEngine;
using System.Collections;

public class Prop15 : PropBase<Prop15>
{
    public GameObject[] _ob;

    public float _hpr = 0.3f;
    public float _cd = 0.38f;

    private Animator _ani;
    private int _counter;
    private bool _isTrigger;
    
    //audio
    private AudioEatManager _audioMng;

    void Awake()
    {
        _ani = this.gameObject.GetComponent<Animator>();
        _counter = 0;
        _isTrigger = false;

        _audioMng = ControllerSingleton<AudioEatManager>.Instance;
        _audioMng.Play(AudioEatManager.ID.Drop);
    }

    void Start()
    {
        StartCoroutine(Do());
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            _isTrigger = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            _isTrigger = false;
        }
    }

    /// <summary>
    /// Each bite heals by _hpr, including the final bite, so three heals happen in total. Bites at
    /// _counter 0 and 1 hide _ob[0] and _ob[1], so _ob needs at least two entries. After each of
    /// those bites the coroutine waits _cd seconds, which stops a head that stays in contact from
    /// biting every frame. The bite at _counter 2 plays "die", leaves the prop list, destroys the
    /// collider and ends the coroutine.
    /// </summary>
    IEnumerator Do()
    {
        while (true)
        {
            if (_isTrigger)
            {
                Healing(_hpr);

                if (_counter >= 2)
                {
                    CameraShake();
                    _ani.SetTrigger("die");
                    DeleteInList(this.gameObject);
                    DestroyCollider(this.gameObject.GetComponent<PolygonCollider2D>());
                    _audioMng.Play(AudioEatManager.ID.Eat);
                    yield break;
                } else {
                    CameraShake();
                    _ob[_counter].SetActive(false);
                    _ani.SetTrigger("hit");
                    _counter++;
                    _audioMng.Play(AudioEatManager.ID.Eat);
                    yield return new WaitForSeconds(_cd);
                }
            }
            yield return null;
        }
    }
}
