/*
 * Closes the credits panel through its animator's end trigger on any click on it, and offers an
 * event that closes the option panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CreditsPanelManage :MonoBehaviour,IPointerClickHandler
{
    public Animator _ani_optionPanel;
    private Animator _ani;

    void Start()
    {
        _ani = gameObject.GetComponent<Animator>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        _ani.SetTrigger("end");
        print("Close the CreditsPanel.");
    }

    public void Event_CloseOptionPanel()
    {
        _ani_optionPanel.SetBool("IsOpen",false);
    }
}
