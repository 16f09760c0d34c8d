using UnityEngine;

/// <summary>
/// the snake prefabs: the set (head, bodies, pointers) and each hero's head and body
/// </summary>
public class SnakeDatas : ManageTemplate<SnakeDatas>
{
	#region Constantian
	private const int _maximum = 32;	// IDs max
	#endregion


	#region Construction
	public SnakeDatas ()
	{
		snakeSets = Resources.Load<Transform> ("Prefabs/Snake/SnakeSets");
		snakeHeads = IResources.Load<Transform> ("Prefabs/Snake/Heads", "head", _maximum);
		snakeBodys = IResources.Load<Transform> ("Prefabs/Snake/Bodys", "body", _maximum);
	}
	#endregion


	#region Public Function
	public Transform snakeSets;
	public Transform[] snakeHeads;
	public Transform[] snakeBodys;
	#endregion
}
