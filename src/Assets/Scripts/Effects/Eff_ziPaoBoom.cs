/*
 * Effect component whose Awake just runs the EffectsBase Awake.
 */
using UnityEngine;

public class Eff_ziPaoBoom : EffectsBase {

	#region
	SpriteRenderer _sprite;
	Animator _ani;
	#endregion


	#region
	public override void Awake ()
	{
		base.Awake ();
	}

		#endregion
}
