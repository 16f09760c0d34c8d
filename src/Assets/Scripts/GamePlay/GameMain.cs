/*
 * Drives the gameplay managers from one scene object. Awake initializes each manager singleton in
 * this fixed order, Start leaves PlayerManage and PropGenerator paused, and Update ticks them
 * every frame. GameMainLoop is updated even while mPause is set, but the player, guide line,
 * state, prop generator and HP mask updates are skipped; InputManage sets mPause while a pointer
 * is held down. FixedUpdate ticks PlayerDeath whatever the pause flag says.
 */
using UnityEngine;
using CALNELIA.Common;

public class GameMain : ControllerSingleton<GameMain> 
{
	#region Field
	private bool _pause;	// pause flag
	#endregion

	// for player contrller
	public AnimationCurve _playerCurve;


	#region Property
	public bool mPause                                        // pause flag
	{
                                                             get { return _pause; }
                                                             set { _pause = value; }
	}
	#endregion
	
	#region mono function
	void Awake ()
	{
		ManageTemplate<GameMainLoop>.Instance.mAwake ();
		UIGlobal.mAwake ();
		ManageTemplate<PlayerManage>.Instance.mAwake();
		ManageTemplate<ScoreManage>.Instance.mAwake ();
		ManageTemplate<CameraShakeManage>.Instance.mAwake ();
		ManageTemplate<PlayerGuideLine>.Instance.mAwake ();
		ManageTemplate<PlayerState>.Instance.mAwake ();
		ManageTemplate<PropGenerator>.Instance.mAwake ();
		
		ManageTemplate<FreeGiftManage>.Instance.mAwake ();
		ManageTemplate<PopupScoreManage>.Instance.mAwake ();
		ManageTemplate<HPMaskPanelManage>.Instance.mAwake ();
		
		ManageTemplate<PlayerDeath>.Instance.mAwake ();
	}
	
	void Start ()
	{
		ManageTemplate<PlayerManage>.Instance.mPause = true;
		ManageTemplate<PropGenerator>.Instance.mPause = true;
	}
	
	void Update ()
	{
		ManageTemplate<GameMainLoop>.Instance.mUpdate ();
		if (_pause)
			return;
		ManageTemplate<PlayerManage>.Instance.mUpdate ();
		ManageTemplate<PlayerGuideLine>.Instance.mUpdate ();
		ManageTemplate<PlayerState>.Instance.mUpdate ();
		ManageTemplate<PropGenerator>.Instance.mUpdate ();
		ManageTemplate<HPMaskPanelManage>.Instance.mUpdate ();
	}
	
	void FixedUpdate ()
	{
		ManageTemplate<PlayerDeath>.Instance.mFixedUpdate ();
	}
	#endregion
}
