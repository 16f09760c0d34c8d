/*
 * Holds static references to the game canvases and their panel Animators, looked up by name once
 * GameMain.Awake calls mAwake; until then every field is null. Top-level canvases come from
 * GameObject.Find, which only finds active objects, and panels come from FindChild on the
 * MenuGameCanvas, GiftCanvas and PropCanvas transforms.
 */
using UnityEngine;

public static class UIGlobal
{
	#region Constantian - nothing
	#endregion


	#region Field
	public static Animator mGameCanvas;
	public static GameObject mMenuGameCanvas;
	public static GameObject mHelpCanvas;
	public static GameObject mGiftCanvas;
	public static GameObject mPropCanvas;

	public static Animator mOptionPanel;
	public static Animator mScorePanel;
	public static Animator mPlayAdsPanel;
	public static Animator mCountdownBox;
	public static Animator mDoubleGoldsBox;
	public static Animator mAdsFailedBox;
	public static Animator mExitBox;

	public static Animator mGiftPanel;
	public static Animator mFreeGoldPanel;
	public static Animator mFreeHeroPanel;
	public static Animator mUnlockPropPanel;
	public static Animator mUnlockPropIcon;
	public static Animator mLoadingPanel;

	public static Animator mX2Icon;
	public static Animator mLockPanel;		
	#endregion


	#region Constructor - nothing
	#endregion


	#region Awake
	public static void mAwake ()
	{
		// If no canvas has this name, Find returns null and the GetComponent call throws, which
		// stops the rest of mAwake.
		UIGlobal.mGameCanvas = GameObject.Find ("GameCanvas").GetComponent<Animator> ();
		UIGlobal.mMenuGameCanvas = GameObject.Find ("MenuGameCanvas");
		UIGlobal.mHelpCanvas = GameObject.Find ("HelpCanvas");
		UIGlobal.mGiftCanvas = GameObject.Find ("GiftCanvas");
		UIGlobal.mPropCanvas = GameObject.Find ("PropCanvas");		
	
		// MenuGameCanvas is searched again instead of reusing mMenuGameCanvas; both lookups return
		// the first active object with that name.
		Transform T_menuCanvas = GameObject.Find("MenuGameCanvas").transform;
		// FindChild with a plain name searches only direct children; a missing child throws on
		// GetComponent, while a child without an Animator just leaves the field null.
		UIGlobal.mOptionPanel = T_menuCanvas.FindChild("OptionPanel").GetComponent<Animator>();
		UIGlobal.mScorePanel = T_menuCanvas.FindChild("ScorePanel").GetComponent<Animator>();
		UIGlobal.mPlayAdsPanel = T_menuCanvas.FindChild("PlayAdsPanel").GetComponent<Animator>();
		UIGlobal.mCountdownBox = T_menuCanvas.FindChild("CountdownBox").GetComponent<Animator>();
		UIGlobal.mDoubleGoldsBox = T_menuCanvas.FindChild("DoubleGoldsBox").GetComponent<Animator>();
		UIGlobal.mAdsFailedBox = T_menuCanvas.FindChild("AdsFailedBox").GetComponent<Animator>();
		UIGlobal.mExitBox = T_menuCanvas.FindChild("ExitBox").GetComponent<Animator>();
		// X2Icon is looked up under MenuGameCanvas, so moving it to another canvas breaks this
		// lookup.
		UIGlobal.mX2Icon = T_menuCanvas.FindChild("X2Icon").GetComponent<Animator>();
		
		Transform T_giftCanvas = GameObject.Find("GiftCanvas").transform;
		UIGlobal.mGiftPanel = T_giftCanvas.FindChild("GiftPanel").GetComponent<Animator>();
		mFreeGoldPanel = T_giftCanvas.FindChild("FreeGoldPanel").GetComponent<Animator>();
		mFreeHeroPanel = T_giftCanvas.FindChild("FreeHeroPanel").GetComponent<Animator>();
		mUnlockPropPanel = T_giftCanvas.FindChild("UnlockPropPanel").GetComponent<Animator>();
		mUnlockPropIcon = T_giftCanvas.FindChild("UnlockPropIcon").GetComponent<Animator>();
		mLoadingPanel = T_giftCanvas.FindChild("LoadingPanel").GetComponent<Animator>();
		
		Transform T_propCanvas = GameObject.Find("PropCanvas").transform;
		// LockPanel is the only panel taken from PropCanvas.
		mLockPanel = T_propCanvas.FindChild ("LockPanel").GetComponent<Animator> ();
	}
	#endregion


	#region override OR Interface - nothing
	#endregion


	#region Generator GUI - nothing
	#endregion


	#region Private Function - nothing
	#endregion


	#region Public Function - nothing
	#endregion
}
