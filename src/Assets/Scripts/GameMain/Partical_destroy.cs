/*
 * Destroys the assigned _ob _delayTime seconds (default 1.5) after Start.
 */
using UnityEngine;

public class Partical_destroy : MonoBehaviour {
	public GameObject _ob;
	public float _delayTime = 1.5f;
	void Start ()
	{
		Destroy (_ob, _delayTime);
	}
}
