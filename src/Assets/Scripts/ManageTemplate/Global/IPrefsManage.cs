/*
 * Typed access to PlayerPrefs for score, gold, selected hero, unlock flags and settings; each
 * property reads or writes its key directly, with nothing cached. Booleans are stored as 1 or 0,
 * and because GetInt returns 0 for a missing key, unset ints read 0 and unset flags read false.
 * mAwake writes first-run defaults when the login count is not positive, and hero purchases are
 * kept as bits of one int through IBit.
 */
using UnityEngine;
using CALNELIA.Common;


public class IPrefsManage : ManageTemplate<IPrefsManage>
{
	#region Constantian
	/// <summary>
	/// These strings are the stored keys, so changing one leaves values saved under the old key
	/// unreachable. Some differ from their constant names, as HeroPurchaseData is stored as
	/// "RoleBuyData".
	/// </summary>
	public class Name
	{
		public const string Score							= 	"Score";
		public const string Best							= 	"Best";
		public const string Gold							=	"Gold";
		public const string UnlockPropGold              	=   "UnlockPropGold";
		public const string RoleID							=	"RoleID";
		public const string LoginNum						=	"LoginNum";
		public const string HeroPurchaseData				=	"RoleBuyData";
		public const string PropPurchaseData                =   "PropBuyData";
		public const string EffectiveNum					= 	"EffectiveNum";
		public const string IsPermanent2X              		=   "IsPermanent2X";
		public const string IsHerosUnlocked              	=   "IsHerosUnlocked";
		public const string IsPropsUnlocked					= 	"IsPropsUnlocked";
		public const string IsMusic							=	"IsMusic";
		public const string IsSound							=	"IsSound";
	}
	private const int _maximumRole	=	32;					// Hero IDs max
	private const int _maximumProp	=	32;					// Props IDs max
	#endregion


    #region Field - nothing
    #endregion


	#region Property
	 #region User Data
	public int mLoginNum
	{														// Login Times
        get { return PlayerPrefs.GetInt (Name.LoginNum); }
        set { PlayerPrefs.SetInt(Name.LoginNum, value); }
	}
	
	public int mEffectiveNum
	{
		get { return PlayerPrefs.GetInt (Name.EffectiveNum); }
        set { PlayerPrefs.SetInt(Name.EffectiveNum, value); }
	}
	
	public bool mIsPermanent2X
	{
		get {
			// Only a stored 1 reads true; any other value, a missing key included, reads false.
			if (PlayerPrefs.GetInt (Name.IsPermanent2X)	==	1)
				return true;
			return false;
		}
		set {
			if (value)
				PlayerPrefs.SetInt (Name.IsPermanent2X, 1);
			else
				PlayerPrefs.SetInt (Name.IsPermanent2X, 0);
		}
	}
	
	public bool mIsAllHerosUnlocked
	{
		get {
			if (PlayerPrefs.GetInt (Name.IsHerosUnlocked) == 1)
				return true;
			return false;
		}
		set {
			if (value)
				PlayerPrefs.SetInt (Name.IsHerosUnlocked, 1);
			else
				PlayerPrefs.SetInt (Name.IsHerosUnlocked, 0);
		}
	}
	
	public bool mIsAllPropsUnlocked
	{
		get {
			if (PlayerPrefs.GetInt (Name.IsPropsUnlocked) == 1)
				return true;
			return false;
		}
		set {
			if (value)
				PlayerPrefs.SetInt (Name.IsPropsUnlocked, 1);
			else
				PlayerPrefs.SetInt (Name.IsPropsUnlocked, 0);
		}
	}
	
	 #endregion
	
	 #region Current Gameplay Data
	public int mScore
	{
		get { return PlayerPrefs.GetInt (Name.Score); }
        set { PlayerPrefs.SetInt(Name.Score, value); }
	}
	
	public int mBest
	{
		get { return PlayerPrefs.GetInt (Name.Best); }
        set { PlayerPrefs.SetInt(Name.Best, value); }
	}
	
	public int mGold
	{
		get { return PlayerPrefs.GetInt (Name.Gold); }
        set { PlayerPrefs.SetInt(Name.Gold, value); }
	}
	
	public int mCurrentHero
	{
        get { return PlayerPrefs.GetInt (Name.RoleID); }
        set { PlayerPrefs.SetInt(Name.RoleID, value); }
	}
	
	public int mPropUnlockData
	{
		get { return PlayerPrefs.GetInt (Name.PropPurchaseData); }
        set { PlayerPrefs.SetInt(Name.PropPurchaseData, value); }
	}
	
	public int mPropUnlockGold
	{
		get { return PlayerPrefs.GetInt (Name.UnlockPropGold); }
        set { PlayerPrefs.SetInt(Name.UnlockPropGold, value); }
	}
	
	 #endregion
	
	 #region Settings
	public bool mIsMusic
	{
		get {
			if (PlayerPrefs.GetInt (Name.IsMusic) == 1)
                return true;

            return false; 
        }
        set { 
			if (value) 
				PlayerPrefs.SetInt (Name.IsMusic, 1);
			else 
				PlayerPrefs.SetInt (Name.IsMusic, 0);
        }
	}

	public bool mIsSound
	{
		get {
			if (PlayerPrefs.GetInt (Name.IsSound) == 1)
                return true; 

            return false; 
        }
		set { 
			if (value)
				PlayerPrefs.SetInt (Name.IsSound, 1);
			else 
				PlayerPrefs.SetInt (Name.IsSound, 0);
		}
	}
	 #endregion


	 #region Bit Data
	/// <summary>
	/// Raw int behind the hero purchase bits; mFirstInitUserData sets it, and the public methods
	/// below read the same key directly.
	/// </summary>
	int _heroUnlockData
	{
        get { return PlayerPrefs.GetInt(Name.HeroPurchaseData); }
        set { PlayerPrefs.SetInt(Name.HeroPurchaseData, value); }
	}
	 #endregion
	#endregion


	#region Construction
	public void mAwake ()
	{
		Debug.Log ("mLoginNum   :    " + this.mLoginNum);
		// A missing key reads 0, so this runs on first launch. mFirstInitUserData stores 0 again,
		// so the defaults are rewritten on each mAwake until SetLoginCounter raises the count.
		if (mLoginNum <= 0) {
			Debug.Log ("------------------------>");
			mFirstInitUserData ();
		}	
	}
	#endregion


	#region override OR Interface - nothing
	#endregion


	#region Generator - nothing
	#endregion


	#region Private Function
	/// <summary>
	/// Adds one to the stored login count by reading and then writing the key.
	/// </summary>
	public void SetLoginCounter ()
	{
		mLoginNum++;
	}

	void mFirstInitUserData ()
	{
		mIsPermanent2X = false;
		mIsAllHerosUnlocked	=	false;
		mIsAllPropsUnlocked	=	false;
		mLoginNum			=	0;
		mCurrentHero		=	0;
		mScore				=	0;
		mBest				=	0;
		mGold				=	0;
		
		mEffectiveNum		=	0;
		
		// Starting values for the hero bit data and the prop unlock data; the hero int is the one
		// that mGetHeroPurchaseData decodes.
		_heroUnlockData		=	1;
		mPropUnlockData		=	4;

		// Chained assignment: mIsSound is set true first, then mIsMusic takes that result.
		mIsMusic			=	mIsSound 	=	true;
	}
	#endregion


	#region Public Function
	/// <summary>
	/// Get the HeroPurchaseData status.
	/// </summary>
	/// <returns><c>true</c> if this instance GetHeroPurchaseData index; otherwise, <c>false</c>.</returns>
	/// <param name="index">Index (1 - 32).			_maximumRole	=	32;</param>
	public bool mGetHeroPurchaseData (int index)
	{
		// Indexes above 32 return false without reading prefs; smaller ones, zero and negatives
		// included, go to IBit unchecked.
		if (index > _maximumRole)
			return false;
		return IBit.GetBoolFromInt (PlayerPrefs.GetInt (Name.HeroPurchaseData), index);
	}
	
	/// <summary>
	/// Gets the all HeroPurchaseData.
	/// </summary>
	/// <returns>The all HeroPurchaseData bool[].</returns>
	public bool[] mGetHeroAllPurchaseData ()
	{
		return IBit.IntegerToBoolArray (PlayerPrefs.GetInt (Name.HeroPurchaseData), _maximumRole);
	}
	
	/// <summary>
	/// Sets the hero purchase data.
	/// </summary>
	/// <param name="index">Index (1 - 32).			_maximumRole	=	32;</param>
	/// <param name="isTrue">If set to <c>true</c> is true.</param>
	public void mSetHeroPurchaseData (int index, bool isTrue)
	{
		// Read-modify-write: the current int is fetched, passed with index and value to
		// IBit.SetInt, and the returned int is stored.
		PlayerPrefs.SetInt (Name.HeroPurchaseData, IBit.SetInt (PlayerPrefs.GetInt (Name.HeroPurchaseData), index, isTrue));
	}
	
	public void mSetHeroPurchaseData (bool[] barray)
	{
		PlayerPrefs.SetInt (Name.HeroPurchaseData, IBit.BoolArrayToInteger (barray));
	}
	
	public void mSetHero_AllUnlock ()
	{
		// Passes the range 1 to _maximumRole to IBit.SetInt; this writes only the bit data and
		// leaves the separate IsHerosUnlocked flag untouched.
		PlayerPrefs.SetInt (Name.HeroPurchaseData, IBit.SetInt (PlayerPrefs.GetInt (Name.HeroPurchaseData), 1, _maximumRole, true));
	}
	#endregion
}
