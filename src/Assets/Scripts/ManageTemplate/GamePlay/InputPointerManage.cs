/*
 * Shows the swipe pointer over the snake head: a ring while the pointer is down, plus one arrow
 * out of twelve for the queued turn or pair of turns. mAwake only allocates the arrays and caches
 * SnakeInit and PlayerManage. mStart, which InputManage calls from its Start, fetches the ring and
 * arrows and hides them, so it must run before ShowPointerRing, ShowPointer or HidePointer.
 * _currentShowIndex tracks the one visible arrow so that the next call can hide it.
 */
using UnityEngine;
using CALNELIA.Common;

public class InputPointerManage : ManageTemplate<InputPointerManage>
{
	#region Constantian
	/// <summary>
	/// Indexes into _arrows: each group of three holds the straight arrow and then two corners,
	/// with groups in the order Up, Down, Left, Right.
	/// </summary>
	private class Icon{
		public const int arrowU		=	0;
		public const int cornerUL	=	1;
		public const int cornerUR	=	2;

		public const int arrowD		=	3;
		public const int cornerDL	=	4;
		public const int cornerDR	=	5;
		
		public const int arrowL		=	6;
		public const int cornerLU	=	7;
		public const int cornerLD	=	8;
		
		public const int arrowR		=	9;
		public const int cornerRU	=	10;
		public const int cornerRD	=	11;
	}
	#endregion


	#region Field
	Transform 	_ring;
	Transform[]	_inputSets;
	Transform[]	_arrows;

	int			_currentShowIndex;

	SnakeInit		_snake;
	PlayerManage	_player;
	#endregion


	
	#region Private Function - nothing
	#endregion
	
	
	#region Public Function
	public void mAwake ()
	{
		this._ring	=	null;
		this._inputSets	=	new Transform[4];
		this._arrows	=	new Transform[12];

		this._currentShowIndex	=	0;

		this._snake		=	ManageTemplate<SnakeInit>.Instance;
		this._player	=	ManageTemplate<PlayerManage>.Instance;
	}

	public void mStart ()
	{
		this._ring	=	this._snake.mRing;
		for (int i = 0; i < this._inputSets.Length; i++)
			this._inputSets [i]	=	this._snake.mPointerSets.GetChild (i);

		// Child order fixes the mapping: child k of set i becomes _arrows[i*3+k], so set 1 child 2
		// is index 5, cornerDR.
		for (int i = 0; i < this._inputSets.Length; i++) {
			this._arrows [i * 3]		=	this._inputSets [i].GetChild (0);
			this._arrows [i * 3 + 1]	=	this._inputSets [i].GetChild (1);
			this._arrows [i * 3 + 2]	=	this._inputSets [i].GetChild (2);
		}

		this._ring.gameObject.SetActive (false);

		for (int i = 0; i < this._arrows.Length; i++) {
			this._arrows[i].gameObject.SetActive (false);
		}
	}

	public void ShowPointerRing ()
	{
		this._ring.gameObject.SetActive (true);
	}

	public void ShowPointer (Dir dir1, Dir dir2)
	{
		this._snake.mPointerSets.position		=	this._player.mSnakeList [0].position;
		// Twice the scale of the head's first child, so the arrows scale with the head.
		this._snake.mPointerSets.localScale		=	this._player.mSnakeList [0].GetChild (0).localScale*2;

		// Hides the previous arrow first; if dir1 matches no case, nothing new is shown and the
		// index stays as it was.
		this._arrows [this._currentShowIndex].gameObject.SetActive (false);

		switch (dir1) {
			case Dir.Up:
				if (dir2 == Dir.Null) {
					_arrows [Icon.arrowU].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.arrowU;
				} else if (dir2 == Dir.Left) {
					_arrows [Icon.cornerUL].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.cornerUL;
				} else {
					_arrows [Icon.cornerUR].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.cornerUR;
				}
				break;
			case Dir.Down:
				if (dir2 == Dir.Null) {
					_arrows [Icon.arrowD].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.arrowD;
				} else if (dir2 == Dir.Left) {
					_arrows [Icon.cornerDL].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.cornerDL;
				} else {
					_arrows [Icon.cornerDR].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.cornerDR;
				}
				break;
			case Dir.Left:
				if (dir2 == Dir.Null) {
					_arrows [Icon.arrowL].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.arrowL;
				} else if (dir2 == Dir.Up) {
					_arrows [Icon.cornerLU].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.cornerLU;
				} else {
					_arrows [Icon.cornerLD].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.cornerLD;
				}
				break;
			case Dir.Right:
				if (dir2 == Dir.Null) {
					_arrows [Icon.arrowR].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.arrowR;
				} else if (dir2 == Dir.Up) {
					_arrows [Icon.cornerRU].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.cornerRU;
				} else {
					_arrows [Icon.cornerRD].gameObject.SetActive (true);
					this._currentShowIndex	=	Icon.cornerRD;
				}
				break;
		}
	}

	public void HidePointer ()
	{
		this._arrows [this._currentShowIndex].gameObject.SetActive (false);
		this._ring.gameObject.SetActive (false);
	}
	#endregion
}
