using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// the "+score" popups on the board
/// </summary>
public class PopupScoreManage : ManageTemplate<PopupScoreManage>
{
	#region Constantian
	private const string _path = "Prefabs/UI/PopupScore";	// a GameObject, its child 0 holds the Text
	private const float _showTime = 1f;					// seconds on the board
	#endregion


	#region Field
	private GameObject _popup;
	#endregion


	#region Public Function
	public void mAwake ()
	{
		// Must run before mPopupScore, otherwise _popup is still null and there is no prefab to
		// instantiate.
		_popup = Resources.Load<GameObject> (_path);
	}

	public void mPopupScore (Vector2 pos, int score)
	{
		GameObject popup = Instantiate (_popup, pos, Quaternion.identity);
		// Child 0 of the prefab must carry a Text. The "+" is always prefixed, so a score of -10
		// reads "+-10".
		popup.transform.GetChild (0).GetComponent<Text> ().text = "+" + score.ToString ();
		// Each popup is destroyed _showTime (1 s) after it spawns, whatever its animation is
		// doing.
		Destroy (popup, _showTime);
	}
	#endregion
}
