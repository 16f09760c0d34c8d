/*
 * A battery prop driven by eight charge lights. The head hitting the battery shakes the camera,
 * removes its box collider and plays "hit". Child Prop18_ani lights report their _num to
 * Event_chackLight, and ids must arrive in the order 1 to 8. Each correct id raises the fill,
 * recolours it and shows one line. Id 8 calls Finished for 800 score and sets a full green fill.
 * Any out-of-order id calls Failed, and both outcomes set mIsTrigger so the lights ignore later
 * hits. Hit(num) separately drains the fill in steps and plays a drop sound.
 */
using UnityEngine;

public class Prop18 : PropBase<Prop18>
{
    public Transform _batteryIn;
    public GameObject[] _lines;

    [HideInInspector]
    public bool mIsTrigger;

    private int _howMany;
    private Animator _ani;
    private SpriteRenderer _batteryInSR;

    private Color[] _colors;

    //audio
    private AudioBulbManager _audioMng;

    void Awake()
    {
        _ani = this.gameObject.GetComponent<Animator>();
        _batteryInSR = _batteryIn.GetComponent<SpriteRenderer>();

        _howMany = 0;
        // Red and blue stay at 1 while green rises to white at index 3. Red then falls until index
        // 7 reaches cyan. Ids 1 to 7 read indices 0 to 6.
        _colors = new Color[8] { new Color(1, 0.25f, 1), new Color(1, 0.5f, 1), new Color(1, 0.75f, 1), new Color(1, 1, 1), new Color(0.75f, 1, 1), new Color(0.5f, 1, 1), new Color(0.25f, 1, 1), Color.cyan };
        
        // All lines start hidden. Ids up to 8 index _lines[id - 1], so the array needs at least
        // eight entries.
        for (int i = 0; i < _lines.Length; i++)
            _lines[i].SetActive(false);

        _audioMng = ControllerSingleton<AudioBulbManager>.Instance;
        _audioMng.Reset();
        _audioMng.Play(AudioBulbManager.ID.BaseDrop);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlayerHeadTrigger")
        {
            CameraShake();
            DestroyCollider(this.gameObject.GetComponent<BoxCollider2D>());
            _ani.SetTrigger("hit");
        }
    }

    public void Event_chackLight(int id)
    {
        // Example: with _howMany at 2, id 3 sets the fill height to 3 × 0.125 = 0.375. It colours
        // the fill _colors[2] = (1, 0.75, 1) and shows _lines[2].
        if (_howMany + 1 == id)
        {
            if (id == 8)
            {
                // Finished runs first, so mIsTrigger is set and the prop leaves the list before
                // the fill is drawn full and green.
                Finished();
                
                _batteryIn.localScale = Vector3.one;
                _batteryInSR.color = Color.green;
                _lines[id - 1].SetActive(true);
            }
            else
            {
                _howMany = id;

                _batteryIn.localScale = new Vector3(1, id * 0.125f, 1);
                _batteryInSR.color = _colors[id - 1];
                _lines[id - 1].SetActive(true);
            }
            _audioMng.Play(AudioBulbManager.ID.Coin);
        }
        else
            Failed();
    }

    void Finished()
    {
        mIsTrigger = true;
        SetScore(0, 800);
        PopupScore(transform.position, 800);
        DeleteInList(this.gameObject);
        _audioMng.Play(AudioBulbManager.ID.Coin);
        _ani.SetTrigger("die");
    }

    void Failed()
    {
        mIsTrigger = true;
        DeleteInList(this.gameObject);
        _audioMng.Play(AudioBulbManager.ID.BaseDie);
        _audioMng.Play(AudioBulbManager.ID.Error);
        _ani.SetTrigger("die");
    }

    /// <summary>
    /// Fill height is 1 − num × 0.125 and green is 0.8 − num × 0.1. For example, num 3 gives height
    /// 0.625 and colour (1, 0.5, 0), and num 8 empties the fill and turns it pure red. This writes
    /// the same scale and colour that Event_chackLight uses.
    /// </summary>
    public void Hit(int num)
    {
        switch (num)
        {
            // A C# switch matches cases regardless of where default sits, so this branch handles
            // num 1 and any value outside 2 to 8.
            default:
                _batteryIn.localScale = new Vector3(1, 0.875f, 1);
                _batteryInSR.color = new Color(1, 0.7f, 0);
                break;
            case 2:
                _batteryIn.localScale = new Vector3(1, 0.75f, 1);
                _batteryInSR.color = new Color(1, 0.6f, 0);
                break;
            case 3:
                _batteryIn.localScale = new Vector3(1, 0.625f, 1);
                _batteryInSR.color = new Color(1, 0.5f, 0);
                break;
            case 4:
                _batteryIn.localScale = new Vector3(1, 0.5f, 1);
                _batteryInSR.color = new Color(1, 0.4f, 0);
                break;
            case 5:
                _batteryIn.localScale = new Vector3(1, 0.375f, 1);
                _batteryInSR.color = new Color(1, 0.3f, 0);
                break;
            case 6:
                _batteryIn.localScale = new Vector3(1, 0.25f, 1);
                _batteryInSR.color = new Color(1, 0.2f, 0);
                break;
            case 7:
                _batteryIn.localScale = new Vector3(1, 0.125f, 1);
                _batteryInSR.color = new Color(1, 0.1f, 0);
                break;
            case 8:
                _batteryIn.localScale = new Vector3(1, 0, 1);
                _batteryInSR.color = new Color(1, 0, 0);
                break;
        }
        Audio_Drop();
    }

    public void Audio_Drop()
    {
        _audioMng.Play(AudioBulbManager.ID.Drop);
    }

    public void Audio_Die()
    {
        _audioMng.Play(AudioBulbManager.ID.Bomb);
    }
}
