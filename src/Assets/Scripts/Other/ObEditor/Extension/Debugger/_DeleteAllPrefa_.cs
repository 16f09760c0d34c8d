/*
 * Erases every saved PlayerPrefs entry whenever the middle mouse button is pressed.
 */
using UnityEngine;

public class _DeleteAllPrefa_ : MonoBehaviour {

	void Update () {
        if (Input.GetMouseButtonDown(2))
        {
            PlayerPrefs.DeleteAll();
        }
	}
}
