using UnityEngine;

/// <summary>
/// the loop of the game scene: countdown, pause, resume and the end of the game
/// </summary>
public class GameMainLoop : ManageTemplate<GameMainLoop>
{
	#region SubType
	public enum MainSceneState
	{
		Null,
		Pause,
		UnPause,
		EndGame
	}
	#endregion


	#region Constantian
	private const int _countdownNum = 3;			// 3, 2, 1, then go
	private const float _countdownStep = 1f;		// seconds of each number
	#endregion


	#region Field
	private MainSceneState _mainSceneState;
	private bool _isCountdown;						// the countdown is running
	private bool _isCountdownOpen;					// the countdown box is open
	private int _countdown;
	private ITime _time;
	#endregion


	#region Property
	public MainSceneState mMainSceneState
	{
		get { return _mainSceneState; }
		set { _mainSceneState = value; }
	}
	#endregion


	#region Public Function
	public void mAwake ()
	{
		_mainSceneState = MainSceneState.Null;
		_isCountdown = true;
		_isCountdownOpen = false;
		_countdown = _countdownNum;
		// _time is created on the first Countdown call, which returns before using it.
		_time = null;

		// the skin is the saved hero (the avatar scroll may have left a locked one here)
		PlayerGlobal.mRoleID = ManageTemplate<IPrefsManage>.Instance.mCurrentHero;
	}

	/// <summary>
	/// every frame, also when the game is paused
	/// </summary>
	public void mUpdate ()
	{
		if (_isCountdown)
			Countdown ();

		// Pause and UnPause act once and then reset to Null. EndGame stays set every frame until
		// the snake list is empty.
		switch (_mainSceneState) {
			case MainSceneState.Pause:
				Pause ();
				_mainSceneState = MainSceneState.Null;
				break;
			case MainSceneState.UnPause:
				UnPause ();
				_mainSceneState = MainSceneState.Null;
				break;
			case MainSceneState.EndGame:
				// no pause while the snake falls
				ControllerSingleton<SceneUIManage>.Instance.mPause = true;
				// The score panel waits until every snake entry is gone.
				if (ManageTemplate<PlayerManage>.Instance.mSnakeList.Count > 0)
					break;
				OpenScorePanel ();
				_mainSceneState = MainSceneState.Null;
				break;
		}
	}
	#endregion


	#region Private Function
	/// <summary>
	/// the countdown box: opened on the first frame, closed after the countdown
	/// </summary>
	void Countdown ()
	{
		// The first call only opens the box and plays sound 0. Sound 0 plays again at 1 s and 2 s,
		// sound 1 plays at 3 s, and play starts.
		if (!_isCountdownOpen) {
			_isCountdownOpen = true;
			_time = new ITime ();
			UIGlobal.mCountdownBox.SetBool ("IsOpen", true);
			ControllerSingleton<CountdownBoxPanelManage>.Instance.Play (0);
			return;
		}

		// Each number lasts _countdownStep seconds.
		if (!_time.mDeltaTime (_countdownStep))
			return;

		_countdown--;
		if (_countdown > 0) {
			ControllerSingleton<CountdownBoxPanelManage>.Instance.Play (0);
			return;
		}

		ControllerSingleton<CountdownBoxPanelManage>.Instance.Play (1);
		UIGlobal.mCountdownBox.SetBool ("IsOpen", false);
		_isCountdown = false;
		StartPlay ();
	}

	void StartPlay ()
	{
		// The snake is built before the player and the generator are unpaused.
		ManageTemplate<SnakeInit>.Instance.mInitSnake ();
		ManageTemplate<PlayerManage>.Instance.mPause = false;
		ManageTemplate<PropGenerator>.Instance.mPause = false;
		ControllerSingleton<SceneUIManage>.Instance.mIsPause ();
		ManageTemplate<MusicManager>.Instance.SetMusic (1);
		if (ManageTemplate<IPrefsManage>.Instance.mIsPermanent2X)
			FindObjectOfType<DoubleGoldsBoxManage> ().Event_OpenX2 ();
	}

	void Pause ()
	{
		// GameMain.mPause also stops PropEmitter flights.
		ControllerSingleton<GameMain>.Instance.mPause = true;
		UIGlobal.mOptionPanel.SetBool ("IsOpen", true);
		ManageTemplate<PanelOpenAudioManager>.Instance.OpenPanel (0.1f);
	}

	void UnPause ()
	{
		UIGlobal.mOptionPanel.SetBool ("IsOpen", false);
		ControllerSingleton<GameMain>.Instance.mPause = false;
	}

	/// <summary>
	/// as the message box's score button
	/// </summary>
	void OpenScorePanel ()
	{
		FindObjectOfType<MessageBoxManage> ().Btn_OpenScorePanel ();
	}
	#endregion
}
