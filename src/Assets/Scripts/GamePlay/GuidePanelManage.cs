/*
 * Pages a guide panel sideways along with a selector marker. Btn_Right and Btn_Left step the page
 * index, store the start and end x positions and set _isMove, and Update then lerps both
 * transforms until the move ends and starts the Animator of the page arrived at. Btn_Start opens
 * the panel through _ani; Btn_Exit closes it and resets every field and position to the Start
 * values.
 */
using UnityEngine;

public class GuidePanelManage : ControllerSingleton<GuidePanelManage> {

	public Animator _ani;
	public Animator[] _anis;
	public Transform _guide;
	public Transform _sel;
	public float _speed =	5;

	
	/// <summary>
	/// Page offset, 0 for the first page down to -4 for the fifth; the panel's end x is this times
	/// 890.
	/// </summary>
	float _currentID;
	/// <summary>
	/// Selector slot from -2 to 2; the selector's x is this times 40, so -80 on the first page.
	/// </summary>
	float _selID;
	float _panelStartX;
	float _selStartX;
	float _panelEndX;
	float _selEndX;
	float _t;
	bool _isMove;
	/// <summary>
	/// Index into _anis of the current page, 0 to 4, so _anis needs at least five entries.
	/// </summary>
	int _ID;

	void Start ()
	{
		this._currentID	=	0;
		this._selID		=	-2;
		this._t	=	0;
		this._ID	=	0;
		this._isMove	=	false;
	}

	void Update ()
	{
		if (this._isMove) {
			this.Movement ();
		}
	}

	void Movement ()
	{
		// With _speed at 5, a move lasts about 0.2 s of scaled time.
		_t	+=	Time.deltaTime*this._speed;
		
		if (_t >= 1) {
			_t	=	0;
			this._guide.localPosition	=	new Vector2 (_panelEndX, 0);
			this._sel.localPosition		=	new Vector2 (_selEndX, 525);
			_isMove	=	false;

			this._anis [this._ID].SetBool ("IsStart", true);
			return ;
		}

		float _panelMoveX	=	Mathf.Lerp (_panelStartX, _panelEndX, _t);
		float _selMoveX		=	Mathf.Lerp (_selStartX, _selEndX, _t);
		
		this._guide.localPosition	=	new Vector2 (_panelMoveX, 0);
		this._sel.localPosition		=	new Vector2 (_selMoveX, 525);
	}

	public void Btn_Left ()
	{
		if (this._currentID < 0) {
			for (int i = 0; i < this._anis.Length; i++) {
				this._anis [i].SetBool ("IsStart", false);
			}
			this._ID	--;
			this._panelStartX	=	this._guide.localPosition.x;
			this._selStartX		=	this._sel.localPosition.x;
			this._panelEndX		=	(this._currentID	+=	1)*890;
			this._selEndX		=	(this._selID		-=	1)*40;
			_t	=	0;
			this._isMove	=	true;
		}
	}
	public void Btn_Right ()
	{
		if (this._currentID > -4) {
			for (int i = 0; i < this._anis.Length; i++) {
				this._anis [i].SetBool ("IsStart", false);
			}
			this._ID	++;
			this._panelStartX	=	this._guide.localPosition.x;
			this._selStartX		=	this._sel.localPosition.x;
			this._panelEndX		=	(this._currentID	-=	1)*890;
			this._selEndX		=	(this._selID		+=	1)*40;
			_t	=	0;
			this._isMove	=	true;
		}
	}

	public void Btn_Start ()
	{
		this._ani.SetBool ("IsOpen", true);
	}

	public void Btn_Exit ()
	{
		for (int i = 0; i < this._anis.Length; i++) {
			this._anis[i].SetBool ("IsStart", false);
		}
		this._ani.SetBool ("IsOpen", false);
		this._currentID	=	0;
		this._selID		=	-2;
		this._t	=	0;
		this._ID	=	0;
		this._isMove	=	false;

		this._guide.localPosition	=	new Vector2 (0, 0);
		this._sel.localPosition	=	new Vector2 (-80, 525);
	}

	public void Event_Start ()
	{
		for (int i = 0; i < this._anis.Length; i++) {
			this._anis [i].SetBool ("IsStart", false);
		}
		this._anis [0].SetBool ("IsStart", true);
	}
}
