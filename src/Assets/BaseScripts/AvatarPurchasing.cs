/*
 * Shows whether the selected avatar is owned and records a purchase. mAwake must run first to
 * fetch the shared scroll, prefs and panel objects, and the other methods then use them.
 */
using UnityEngine;
using UnityEngine.UI;


public class AvatarPurchasing : ManageTemplate<AvatarPurchasing>
{
    private Image _imgPrice;
    private Image _imgPlay;
    private IScrollInit _isi;
    private IPrefsManage _prefs;


    public AvatarPurchasing()
    {
    }

    public void mAwake()
    {
        _isi = ManageTemplate<IScrollInit>.Instance;
        _prefs = ManageTemplate<IPrefsManage>.Instance;
        _imgPrice = ControllerSingleton<AvatarPanelManage>.Instance.mImgPrice;
        _imgPlay = ControllerSingleton<AvatarPanelManage>.Instance.mImgPlay;
    }


    public void SetImageSwitch(int id)
    {
        // An owned hero shows the play image and hides the price. In either branch exactly one of
        // the two images ends up enabled.
        if (_prefs.mGetHeroPurchaseData(id))
        {
            _imgPrice.enabled = false;
            _imgPlay.enabled = true;
        }
        else 
        {
            _imgPrice.enabled = true;
            _imgPlay.enabled = false;
        }
    }

    public void mPurchaseFinished()
    {
        // The purchase is saved for the global role id, which is the cell the scroller last
        // snapped to.
        _prefs.mSetHeroPurchaseData(PlayerGlobal.mRoleID, true);

        SetImageSwitch(PlayerGlobal.mRoleID);

        Image elementImage = _isi.mAvatarElement[PlayerGlobal.mRoleID].GetComponent<Image>();
        // Clearing the material and tinting white undoes the grey lock look that IScrollInit gives
        // unowned tiles.
        elementImage.material = null;
        elementImage.color = Color.white;
    }

}
