using UnityEngine;

/// <summary>
/// base of the plain managers: one instance, made on first use, kept for the whole run
/// </summary>
public class ManageTemplate<T> : UnityEngine.Object where T : class, new()
{
	#region Field
	static private T _instance;
	#endregion


	#region Properties
	static public T Instance {
		get {
			// by reference: UnityEngine.Object overrides ==
			if ((object)_instance == null)
				_instance = new T ();
			return _instance;
		}
	}
	#endregion
}
