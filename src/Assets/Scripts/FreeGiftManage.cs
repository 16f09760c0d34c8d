/*
 * Decides whether a round earns a free gift and which kind. GetGoldCount counts pickups during a
 * round; mCalculationFreeGift turns rounds with at least two into effective rounds stored in
 * IPrefsManage and picks a gift on every third one, which GiftPanelManage reads through mGiftType.
 */
using UnityEngine;

/// <summary>
/// management free gift
/// </summary>
public class FreeGiftManage : ManageTemplate<FreeGiftManage>
{
    #region PrivateVariable
    private const int _maxInnings = 3;
    private const int _maxEat = 1;

    private GiftType _giftType;

    private int _eat;

    public GiftType mGiftType
    {
        get { return _giftType; }
    }
    private bool _isEffective
    {
        get
        {
            //two preys are tentatively considered valid
            if (_eat > 1)
                return true;
            return false;
        }
    }
    #endregion

    #region PublicMethods
    public void mAwake()
    {
        _giftType = GiftType.Null;
        _eat = 0;
    }

    public bool mCalculationFreeGift()
    {
        if (_isEffective)
        {
            ManageTemplate<IPrefsManage>.Instance.mEffectiveNum++;
            _eat = 0;
        }else
        {
            // Ineffective rounds keep both the pickup count and the previous gift type.
            return false;
        }

        int num = ManageTemplate<IPrefsManage>.Instance.mEffectiveNum;

        if (num % _maxInnings == 0)
        {
            // Once every hero is owned only gold is offered; once every prop is owned, a hero.
            if (ManageTemplate<IPrefsManage>.Instance.mIsAllHerosUnlocked)
            {
                _giftType = GiftType.Golds;
                return true;
            }
            else if (ManageTemplate<IPrefsManage>.Instance.mIsAllPropsUnlocked)
            {
                _giftType = GiftType.Hero;
                return true;
            }
            else
            {
                // With neither flag set, every ninth effective round gives a hero: 3 and 6 give
                // gold, 9 gives a hero.
                if ((num / _maxInnings) % _maxInnings == 0)
                    _giftType = GiftType.Hero;
                else
                    _giftType = GiftType.Golds;
                return true;
            }
        }

        return false;
    }

    public void GetGoldCount()
    {
        _eat++;
    }
    #endregion

    #region SubType
    public enum GiftType
    {
        Null,
        Golds,
        Hero
    }
    #endregion
}
