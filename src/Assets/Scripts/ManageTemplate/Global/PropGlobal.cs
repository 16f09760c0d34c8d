/*
 * On first access, asks IResources for 32 prop icon sprites and 32 prop prefabs and keeps them in
 * static arrays; this loading happens once.
 */
using UnityEngine;
using CALNELIA.Common;

public static class PropGlobal
{
	#region Constantian
	private const int _maximum = 32;	// IDs max
	#endregion


	#region Field - nothing
	#endregion


	#region Properties - nothing
	#endregion


	#region Construction
	static PropGlobal ()
	{
		sprites = IResources.Load<Sprite> ("Props", "PropIcon_", _maximum);
		props = IResources.Load<GameObject> ("Prefabs/Props/Props", "prop", _maximum);
	}


	#endregion


	#region override Overriding OR Interface - nothing
	#endregion


	#region Public Function
	public static Sprite[] sprites;
	public static GameObject[] props;
	#endregion
}
