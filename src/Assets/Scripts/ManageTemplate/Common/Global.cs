/*
 * Keeps the music and sound settings in static fields, loaded from IPrefsManage on first access.
 * The setters write both the field and the saved preference, but the getters read only the field,
 * so later changes made directly through IPrefsManage are not seen here.
 */
using UnityEngine;
using CALNELIA.Common;


public static class AudioGlobal
{
	#region Constantian - nothing
	#endregion


	#region Field
	static private bool _isPlayMusic;
	static private bool _isPlaySound;
	#endregion


	#region Properties
	static public bool IsPlayMusic {
		get { return _isPlayMusic; }
		set {
			_isPlayMusic = value;
			ManageTemplate<IPrefsManage>.Instance.mIsMusic = value;
		}
	}

	static public bool IsPlaySound {
		get { return _isPlaySound; }
		set {
			_isPlaySound = value;
			ManageTemplate<IPrefsManage>.Instance.mIsSound = value;
		}
	}
	#endregion


	#region Construction
	static AudioGlobal ()
	{
		_isPlayMusic = ManageTemplate<IPrefsManage>.Instance.mIsMusic;
		_isPlaySound = ManageTemplate<IPrefsManage>.Instance.mIsSound;
	}
	#endregion


	#region override OR Interface
	#endregion


	#region Generator GUI
	#endregion


	#region Private Function - nothing
	#endregion


	#region Public Function - nothing
	#endregion
}
