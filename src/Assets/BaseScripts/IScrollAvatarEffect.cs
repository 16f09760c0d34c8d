/*
 * Reacts to the avatar scroller while IScrollAvatarManage reports a scroll in progress. Each frame
 * it works out which grid cell is centred. When that cell changes, it swaps the price and play
 * images, fires the Start and End animator triggers, updates the name text and plays a click
 * sound. It also scales each nearby tile by its distance from the view centre, using the panel's
 * scale curve. mAwake must run before mUpdate so the shared instances and the starting hero index
 * are set.
 */
using UnityEngine;

public class IScrollAvatarEffect : ManageTemplate<IScrollAvatarEffect>
{
    private const float _viewWidth = 27.0f;
    private float _currentPos;
    private IScrollInit _isi;
    private IScrollAvatarManage _isa;
    private IPrefsManage _io;
    private int _currentID;
    private int _lastID;
    private int _tempCurrentID;
    /// <summary>
    /// Seven start scales cover the tiles from three left of the current hero to three right. The
    /// middle 1.0 is the centred tile.
    /// </summary>
    private float[] _initScaleValue = new float[7] { 0.1729606f, 0.3017392f, 0.6090331f, 1.0f, 0.6090331f, 0.3017392f, 0.1729606f }; 

    public int mCurrent
    {
        get { return _currentID; }
    }

    public int mLastID
    {
        get { return _lastID; }
    }

    public void mAwake()
    {
        _isi = ManageTemplate<IScrollInit>.Instance;
        _isa = ControllerSingleton<IScrollAvatarManage>.Instance;
        _io = ManageTemplate<IPrefsManage>.Instance;
        _currentID = _io.mCurrentHero;
        InitScaleAvatar();
    }

    public void mUpdate()
    {
        if(!_isa.mIsScrolling)
        {
            return;
        }

        ShowWithCurrentID();
        ScaleAvatarImage();
    }

    void ScaleAvatarImage()
    {
        foreach(var element in _isi.mAvatarElement)
        {
            // Tiles more than 20 units from centre keep their last scale.
            if (element.position.x > 20 || element.position.x < -20) continue;

            // Distance is divided by the 27-unit view width, so a tile at x = 13.5 samples the
            // curve at 0.5.
            float scaleValue = ControllerSingleton<AvatarPanelManage>.Instance.mScaleCurve.Evaluate(Mathf.Abs(element.position.x) / _viewWidth);
            element.parent.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
        }
    }




    void ShowWithCurrentID()
    {
        if(GetCurrentID_Frame())
        {
            ManageTemplate<AvatarPurchasing>.Instance.SetImageSwitch(_currentID);
            //set ANIM
            _isi.mAvatarElement[_currentID].GetComponent<Animator>().SetTrigger("Start");
            _isi.mAvatarElement[_lastID].GetComponent<Animator>().SetTrigger("End");
            _isi.mAvatarName.text = _isi.mAvatarNameArray[_currentID];

            ControllerSingleton<IScrollAvatarManage>.Instance.GetComponent<SoundSimple>().Play();
        }
    }


    public bool GetCurrentID_Frame()
    {
        // The previous cell is kept in _lastID so that its End trigger can fire.
        _tempCurrentID = (int)_isa.mGetCurrentGridID(_isa.mSr.horizontalNormalizedPosition);
        if (_currentID == _tempCurrentID) return false;

        _lastID = _currentID;
        _currentID = _tempCurrentID;

        return true;
    }


    private void InitScaleAvatar()
    {
        // Starts three slots left of the current hero. With hero 1 the loop covers ids -2 to 4,
        // and the range check skips the out-of-range ones.
        int currentID = _io.mCurrentHero - 3;

        for (int i = 0; i < 7; i++,currentID++)
        {
            if(currentID>=0&&currentID<BaseDatas.mMaximumAvatar)
                _isi.mAvatarElement[currentID].parent.localScale =
                    new Vector3(_initScaleValue[i], _initScaleValue[i], _initScaleValue[i]);
        }
    }
}
