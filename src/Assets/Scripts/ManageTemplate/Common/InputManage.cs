/*
 * Turns swipes into a queue of at most two turn directions. Pointer down clears the queue, records
 * the start point, shows the ring and freezes time and GameMain. Drags are measured in world
 * space, and each stroke past _threshold on its dominant axis is offered to SetList. Pointer up
 * hides the pointer and resumes play. Callers drain the queue with GetInputDir, which also
 * remembers the last direction it handed out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using CALNELIA.Common;

public class InputManage : ControllerSingleton<InputManage>,IPointerDownHandler, IPointerUpHandler, IDragHandler {
	public float _threshold = 5;

	InputPointerManage _pointer;

	private List<Dir> _dirList;
	private Vector2 _lastPos;
	private Vector2 _currentPos;

	private float _h;
	private float _v;
	
	private Dir _lastDir;

	#region Constantian
	private class Icon
	{
		public const	int	point	=	0;

		public const	int	dirU	=	1;
		public const	int	dirD	=	2;
		public const	int	dirL	=	3;
		public const	int	dirR	=	4;

		public const 	int arcLU	=	5;
		public const 	int arcRU	=	6;
		public const 	int arcLD	=	7;
		public const 	int arcRD	=	8;
	}
	#endregion


	#region Property
	public List<Dir> mDirList {
		get { return _dirList; }
		set { _dirList = value; }
	}
	#endregion


	void Awake ()
	{
		ManageTemplate<InputPointerManage>.Instance.mAwake ();
		this._pointer	=	ManageTemplate<InputPointerManage>.Instance;

		this._dirList	=	new List<Dir> ();
		this._lastPos	=	Vector2.zero;
		this._currentPos	=	Vector2.zero;
		this._h	=	0;
		this._v	=	0;
		this._lastDir	=	Dir.Right;
	}
	
	void Start ()
	{
		ManageTemplate<InputPointerManage>.Instance.mStart ();
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		this._dirList.Clear ();

		this._lastPos	=	Camera.main.ScreenToWorldPoint (Input.mousePosition);
		
		this._pointer.ShowPointerRing ();
		
		Time.timeScale	=	.0f;
		ControllerSingleton<GameMain>.Instance.mPause = true;
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		this._pointer.HidePointer ();
		Time.timeScale	=	1;
		ControllerSingleton<GameMain>.Instance.mPause = false;
	}

	public void OnDrag (PointerEventData eventData)
	{
		// save two count of inputs
		if (this._dirList.Count >1)
			return ;

		_currentPos	=	Camera.main.ScreenToWorldPoint (Input.mousePosition);

		_h	=	Mathf.Abs (_currentPos.x - _lastPos.x);
		_v	=	Mathf.Abs (_currentPos.y - _lastPos.y);

		// The larger axis wins, so a diagonal stroke counts once: dx 6 and dy 3 with threshold 5
		// yields Right or Left.
		if (_h > _v) {
			if (_h > _threshold) {
				if (this._currentPos.x > this._lastPos.x)
					SetList (Dir.Right);
				else
					SetList (Dir.Left);

				// Moving the reference point makes the next stroke measure from here, so one
				// continuous drag can add a second direction.
				this._lastPos	=	_currentPos;
				this._currentPos	=	Vector3.zero;
			}
		}
		else {
			if (_v > _threshold) {
				if (this._currentPos.y > this._lastPos.y)
					SetList (Dir.Up);
				else
					SetList (Dir.Down);

				this._lastPos	=	_currentPos;
				this._currentPos	=	Vector3.zero;
			}
		}
	}
	
	/// <summary>
	/// Accepts a direction only if it differs from, and is not opposite to, the previous one: the
	/// last taken direction for the first entry, the last queued one after that. With _lastDir
	/// Right, a Right or Left swipe is ignored, while Up then Left queues [Up, Left].
	/// </summary>
	private void SetList (Dir dir){
		if (this._dirList.Count == 0) {
			if (this._lastDir == dir || IsOppositeDir (this._lastDir, dir))
				return ;
			this._dirList.Add (dir);
			this.ShowPointer ();
		} else {
			if (this._dirList [this._dirList.Count - 1] == dir || this.IsOppositeDir (dir, this._dirList [this._dirList.Count - 1]))
				return ;
			this._dirList.Add (dir);

			this.ShowPointer ();
		}
	}

	private void ShowPointer ()
	{
		if (this._dirList.Count == 0)
			return ;
		if (this._dirList.Count == 1) {
			this._pointer.ShowPointer (_dirList [0], Dir.Null);
		} else {
			this._pointer.ShowPointer (_dirList [0], _dirList [1]);
		}
	}

	private bool IsOppositeDir (Dir a, Dir b){
		if (a == Dir.Up)
			if (b == Dir.Down)
				return true;

		if (a == Dir.Down)
			if (b == Dir.Up)
				return true;
		
		if (a == Dir.Left)
			if (b == Dir.Right)
				return true;
		
		if (a == Dir.Right)
			if (b == Dir.Left)
				return true;

		return false;
	}

	/// <summary>
	/// Removes and returns the front of the queue; when the queue is empty it returns the last
	/// direction again, so repeated calls repeat it until new input arrives.
	/// </summary>
	public Dir GetInputDir ()
	{
		if (this._dirList.Count == 0){
			return this._lastDir;
		}
		this._lastDir	=	this._dirList [0];
		
		this._dirList.RemoveAt (0);
		
		return this._lastDir;
	}
}
