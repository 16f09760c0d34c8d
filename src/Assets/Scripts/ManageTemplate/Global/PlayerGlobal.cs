/*
 * On first access, copies the current hero ID from IPrefsManage and asks IResources for 32 head
 * and body sprites. mRoleID is a plain copy, so it does not follow later preference changes, and
 * writing to it saves nothing.
 */
using UnityEngine;
using CALNELIA.Common;


public static class PlayerGlobal
{
	#region Constantian 
	private const int _maximum = 32;	// IDs max
	#endregion


	#region Field
	public static int mRoleID;
	#endregion


	#region Properties - nothing
	#endregion


	#region Construction
	static PlayerGlobal ()
	{
		mRoleID = ManageTemplate<IPrefsManage>.Instance.mCurrentHero;
		spriteHeads = IResources.Load<Sprite> ("Hero", "head", _maximum);
		spriteBodys = IResources.Load<Sprite> ("Hero", "body", _maximum);
	}
	#endregion


	#region override Overriding OR Interface - nothing
	#endregion


	#region Public Function
	public static Sprite[] spriteHeads;
	public static Sprite[] spriteBodys;
	#endregion
}
