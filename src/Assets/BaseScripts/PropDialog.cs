/*
 * Shows a prop's description popup while the prop is held. Start hides the popup and caches the
 * name and two log lines for ID. A press moves the state from Null to Down. After 0.1 s, Update
 * switches to Show, fills the texts, activates the popup and plays a paper sound. Releasing in
 * Down or Show resets to Null and hides the popup, so a tap shorter than 0.1 s shows nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PropDialog : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public int ID;
    public GameObject _ob;
    public Text _name;
    public Text _log;
    public Text _log2;
    private string str_name;
    private string str_log;
    private string str_log2;
    private ClickState _state;
    private float _t;
    private CALNELIA.Audio.AudioDatas _audioData;
    private CALNELIA.Audio.mAudio _audio;

    public enum ClickState
    {
        Null = 0,
        Down,
        Show,
    }


    private void Start()
    {
        _ob.SetActive(false);
        // ID indexes the BaseDatas prop arrays.
        str_name = ManageTemplate<BaseDatas>.Instance.mPropNameArray[ID] + " : ";
        str_log = ManageTemplate<BaseDatas>.Instance.mPropLogArrayT[ID];
        str_log2 = ManageTemplate<BaseDatas>.Instance.mPropLogArrayB[ID];
        _state = ClickState.Null;
        _t = 0;
        _audioData = ManageTemplate<CALNELIA.Audio.AudioDatas>.Instance;
        _audio = new CALNELIA.Audio.mAudio(gameObject, false, _audioData.Paper, false);
    }

    private void Update()
    {
        if (_state == ClickState.Down)
        {
            _t += Time.deltaTime;

            // ShowLog sets the state to Show, which leaves this branch, so the texts are filled
            // and the sound plays once per hold.
            if (_t >= 0.1f)
                ShowLog();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_state == ClickState.Null)
        {
            _state = ClickState.Down;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Ignores releases that have no matching press.
        if (_state != ClickState.Null)
        {
            HideLog();
        }
    }

    private void ShowLog()
    {
        _state = ClickState.Show;
        _t = 0;
        _name.text = str_name;
        _log.text = str_log;
        _log2.text = str_log2;
        _ob.SetActive(true);
        _audio.Play();
    }

    private void HideLog()
    {
        _state = ClickState.Null;
        _t = 0;
        _ob.SetActive(false);
    }
}
