/*
 * Builds the avatar and prop shop lists at startup. mAwake finds the scroll transforms by scene
 * path, copies names and prices from BaseDatas and purchase flags from prefs, and sets the global
 * role id to the saved hero. Avatars are drawn plainly when bought, and with the panel's grey
 * material and a gold tint when not; the saved hero gets its Start animation. Props below the
 * unlocked count show their name, while the rest show a price and a tint cycling through four
 * colours. Other classes read mAvatarElement and the name arrays afterwards, so mAwake must run
 * before them.
 */
using UnityEngine;
using UnityEngine.UI;

public class IScrollInit : ManageTemplate<IScrollInit>
{
    private Color _avatarLockColor;
    private Color[] _propLockColor;

    private Transform _srAvatar;
    private Transform _srProp;
    public Text mAvatarName;
    /// <summary>
    /// Image transforms of the avatar tiles, indexed by avatar id and filled in InitAvatar.
    /// </summary>
    private Transform[] _avatarElement;
    private Transform[] _propElement;
    private int[] _propPriceArray;
    private string[] _avatarNameArray;
    private string[] _propNameArray;
    private IPrefsManage _prefs;
    private BaseDatas _bd;
    private bool[] _rolePurchase; 
    /// <summary>
    /// Index into _propLockColor, advanced once per prop and starting at the field default 0.
    /// </summary>
    private int _colorNum;

    public Transform[] mAvatarElement
    {
        get { return _avatarElement; }
        set { _avatarElement = value; }
    }

    public int[] mPropPriceArray
    {
        get { return _propPriceArray; }
    }

    public string[] mAvatarNameArray
    {
        get { return _avatarNameArray; }
    }

    public string[] mPropNameArray
    {
        get { return _propNameArray; }
    }

    public void mAwake()
    {
        _prefs = ManageTemplate<IPrefsManage>.Instance;
        _bd = ManageTemplate<BaseDatas>.Instance;

        //init
        PlayerGlobal.mRoleID = _prefs.mCurrentHero;

        _srAvatar = GameObject.Find("MenuAvatarCanvas/AvatarPanel/PanelScroll/ScrollRect").transform;
        _srProp = GameObject.Find("MenuAvatarCanvas/AvatarPanel/PropScroll/PropGridLayout").transform;
        mAvatarName = GameObject.Find("MenuAvatarCanvas/AvatarPanel/HeadBG/AvatarName").GetComponent<Text>();
        _avatarLockColor = new Color(0.933f, 0.757f, 0.376f);
        _propLockColor = new Color[4] { new Color(1.0f, 0.459f, 0.310f, 0.588f), new Color(1.0f, 0.280f, 0.349f, 0.588f), new Color(0.808f, 0.196f, 0.588f, 0.588f), new Color(0.553f, 0.247f, 0.824f, 0.588f) };
        _avatarElement = new Transform[BaseDatas.mMaximumAvatar];
        _propElement = new Transform[BaseDatas.mMaximumProp];

        _avatarNameArray = _bd.mAvatarNameArray;
        _propNameArray = _bd.mPropNameArray;
        _propPriceArray = _bd.mPropPriceArray;

        _rolePurchase = _prefs.mGetHeroAllPurchaseData();
        InitAvatar();
        InitProps();
    }

    void InitAvatar()
     {
        for (int i = 0; i < BaseDatas.mMaximumAvatar; i++)
        {
            // Each scroll child's first child is the tile image, so the child order must match the
            // avatar ids.
            _avatarElement[i] = _srAvatar.GetChild(i).GetChild(0);
            _avatarElement[i].GetComponent<Image>().sprite = PlayerGlobal.spriteHeads[i];
            mAvatarName.text = _avatarNameArray[_prefs.mCurrentHero];


            if (_rolePurchase[i])//not lock
            {
                _avatarElement[i].GetComponent<Image>().material = null;//默认Material
                _avatarElement[i].GetComponent<Image>().color = Color.white;
            }
            else //lock
            {
                _avatarElement[i].GetComponent<Image>().material = ControllerSingleton<AvatarPanelManage>.Instance.mMaterial;//灰色Material
                _avatarElement[i].GetComponent<Image>().color = _avatarLockColor;
            }
        }

        _avatarElement[_prefs.mCurrentHero].GetComponent<Animator>().SetTrigger("Start");
     }

    void InitProps()
    {
        // Props unlock in order and the stored value is a count, so 3 means props 0, 1 and 2 are
        // open.
        int propID = _prefs.mPropUnlockData;

        for (int i = 0; i < BaseDatas.mMaximumProp; i++)
        {
            _propElement[i] = _srProp.GetChild(i);
            // Child 0 is the icon, child 1 the price, child 2 the name. Unlocked props hide the
            // price and show the name; locked props do the reverse.
            _propElement[i].GetChild(1).GetChild(0).GetComponent<Text>().text = IMathf.ThousandSeparator(_propPriceArray[i]);
            _propElement[i].GetChild(2).GetComponent<Text>().text = _propNameArray[i];

            if (i < propID)//已解锁
            {
                _propElement[i].GetChild(1).gameObject.SetActive(false);
                _propElement[i].GetChild(2).gameObject.SetActive(true);
                _propElement[i].GetChild(0).GetComponent<Image>().color = Color.white;
                _propElement[i].GetChild(0).GetComponent<Image>().material = null;//默认Material
            }
            else //lock
            {
                _propElement[i].GetChild(1).gameObject.SetActive(true);
                _propElement[i].GetChild(2).gameObject.SetActive(false);
                _propElement[i].GetChild(0).GetComponent<Image>().color = _propLockColor[_colorNum];
                _propElement[i].GetChild(0).GetComponent<Image>().material = ControllerSingleton<AvatarPanelManage>.Instance.mMaterial;
            }

            // Cycles 0, 1, 2, 3, 0 across every prop, locked or not, so a locked prop's tint
            // depends on its position in the list.
            if (_colorNum >= 3)
                _colorNum = 0;
            else
                _colorNum++;

        }
    }
}
