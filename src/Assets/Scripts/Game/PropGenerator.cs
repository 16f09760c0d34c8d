using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// drops the props on the board
/// </summary>
public class PropGenerator : ManageTemplate<PropGenerator>
{
	#region Constantian
	private const float _interval = 1f;			// seconds between two drops
	private const int _maxProps = 3;			// drops only while the board holds fewer
	private const int _goldPercent = 70;		// the share of gold coins (prop 0)
	#endregion


	#region Field
	private bool _pause;
	private ITime _time;
	private List<GameObject> _currentPropList;
	private IPrefsManage _prefs;
	#endregion


	#region Property
	public bool mPause
	{
		get { return _pause; }
		set { _pause = value; }
	}

	public List<GameObject> mCurrentPropList				// the props on the board
	{
		get { return _currentPropList; }
	}
	#endregion


	#region Public Function
	/// <summary>
	/// Must run before mUpdate or RemovePropList, because the list is null until then.
	/// </summary>
	public void mAwake ()
	{
		_pause = false;
		_time = new ITime ();
		_currentPropList = new List<GameObject> ();
		_prefs = ManageTemplate<IPrefsManage>.Instance;
	}

	public void mUpdate ()
	{
		// props destroyed without RemovePropList leave the list
		_currentPropList.RemoveAll (p => p == null);

		if (_pause)
			return;

		// At most one drop per interval, and only while fewer than three props are on the board.
		// Emitter landings and Prop28 splits also count.
		if (_time.mDeltaTime (_interval) && _currentPropList.Count < _maxProps)
			Generate (RandomPropID ());
	}

	public void RemovePropList (GameObject prop)
	{
		_currentPropList.Remove (prop);
	}
	#endregion


	#region Private Function
	/// <summary>
	/// mostly the gold coin, else one of the unlocked props
	/// </summary>
	int RandomPropID ()
	{
		int unlocked = Mathf.Min (_prefs.mPropUnlockData, PropGlobal.props.Length);
		// With one prop or none unlocked, every drop is gold.
		if (unlocked <= 1 || Random.Range (0, 100) < _goldPercent)
			return 0;

		// The upper bound is exclusive: with 4 unlocked, the remaining 30% spread evenly over ids
		// 1 to 3.
		return Random.Range (1, unlocked);
	}

	void Generate (int id)
	{
		_currentPropList.Add (Instantiate (PropGlobal.props[id], ManageTemplate<IGrid>.Instance.mGetRandomPos (), Quaternion.identity));
	}
	#endregion
}
