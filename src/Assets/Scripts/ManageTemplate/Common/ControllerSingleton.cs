using UnityEngine;

/// <summary>
/// base of the scene singletons: the live one in the scene, else a new one
/// </summary>
public class ControllerSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	#region Field
	static private T _instance;
	#endregion


	#region Properties
	static public T Instance {
		get {
			// a destroyed one (scene change) compares == null: find it again
			if (_instance == null) {
				_instance = FindObjectOfType<T> ();
				if (_instance == null)
					_instance = new GameObject (typeof(T).Name).AddComponent<T> ();
			}
			return _instance;
		}
	}
	#endregion
}
