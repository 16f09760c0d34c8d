/*
 * Button relay that forwards Next and Exit to the GuidePanelManage singleton fetched in Start.
 */
using UnityEngine;

public class GuideNextChange : MonoBehaviour {

	GuidePanelManage _gpm;

	void Start ()
	{
		_gpm	=	ControllerSingleton<GuidePanelManage>.Instance;
	}

	public void Next ()
	{
		_gpm.Btn_Right ();
	}

	public void Exit ()
	{
		_gpm.Btn_Exit ();
	}
}
