/*
 * Applies purchases to the saved player data held by IPrefsManage: gold that pays for props in
 * order, random or in-order hero unlocks, the permanent double flag and unlock-all shortcuts.
 * mAwake must run first, since it fetches the IPrefsManage and BaseDatas instances every method
 * uses. A gold or prop-unlock-gold value of -1 is what these methods write once every prop is
 * unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyPrizeBase : ManageTemplate<BuyPrizeBase>
{
    private IPrefsManage _prefs;
    private BaseDatas _data;

    private int _currentGold;
    private int _currentPropID;
    private List<int> _unlockHeroList;
    private int _randNum;
    private bool[] _heros;

    #region PrivateMethod
    public void mAwake()
    {
        _prefs = ManageTemplate<IPrefsManage>.Instance;
        _data = ManageTemplate<BaseDatas>.Instance;

        _currentGold = 0;
        _currentPropID = 0;
        _unlockHeroList = new List<int>();
        _randNum = 0;
        _heros = _prefs.mGetHeroAllPurchaseData();
    }

    #region Props
    /// <summary>
    /// Pools saved gold, leftover unlock gold and count, then unlocks props from the current index
    /// while the pool covers each price. Example: gold 100, leftover 50 and count 200 give 350; a
    /// price of 300 unlocks one prop and leaves 50, and a next price of 400 stores gold 0 and
    /// leftover 50.
    /// </summary>
    public void Purchase_Gold(int count)
    {
        _currentPropID = _prefs.mPropUnlockData;

        if (_currentPropID >= BaseDatas.mMaximumProp)
            return;

        _currentGold = _prefs.mGold+ _prefs.mPropUnlockGold + count;

        for (int i = _currentPropID; i < BaseDatas.mMaximumProp; i++)
        {
            if (_currentGold >= _data.mPropPriceArray[i])
            {
                _currentGold -= _data.mPropPriceArray[i];
                _prefs.mPropUnlockData++;
                
                if(_prefs.mPropUnlockData >= BaseDatas.mMaximumProp)
                {
                    _prefs.mIsAllPropsUnlocked = true;
                    _prefs.mPropUnlockGold =-1;
                    _prefs.mGold = -1;
                    return;
                }
            }
            else
            {
                // A negative pool, as when gold already holds -1, leaves the saved values
                // untouched.
                if(_currentGold<0)
                {
                    return;
                }
                _prefs.mGold = 0;
                _prefs.mPropUnlockGold = _currentGold;
                return;
            }
        }
    }

    #endregion

    #region Hero
    public void Purchase_HeroRandom(int count)
    {
        _unlockHeroList.Clear();
        _randNum = 0;
        _heros = _prefs.mGetHeroAllPurchaseData();

        // Collects the indices of heroes not yet purchased.
        for (int i = 0; i < _heros.Length; i++)
        {
            if (!_heros[i])
                _unlockHeroList.Add(i);
        }

        if (_unlockHeroList.Count <= 0)
            return;

        // Asking for more heroes than remain locked unlocks them all instead.
        if(_unlockHeroList.Count < count)
        {
            _prefs.mSetHero_AllUnlock();
            _prefs.mIsAllHerosUnlocked = true;
            return;
        }

        for (int i = 0; i < count; i++)
        {
            // Removing each picked index keeps the random picks distinct.
            _randNum = Random.Range(0, _unlockHeroList.Count);
            _heros[_unlockHeroList[_randNum]] = true;
            _unlockHeroList.RemoveAt(_randNum);
            if (_unlockHeroList.Count <= 0)
                break;
        }
        _prefs.mSetHeroPurchaseData(_heros);
    }

    /// <summary>
    /// Unlocks the first count locked heroes in index order, with the same empty and too-many cases
    /// as the random version.
    /// </summary>
    public void Purchase_Hero(int count)
    {
        _unlockHeroList.Clear();
        _randNum = 0;
        _heros = _prefs.mGetHeroAllPurchaseData();

        for (int i = 0; i < _heros.Length; i++)
        {
            if (!_heros[i])
                _unlockHeroList.Add(i);
        }

        if (_unlockHeroList.Count <= 0)
            return;

        if (_unlockHeroList.Count < count)
        {
            _prefs.mSetHero_AllUnlock();
            _prefs.mIsAllHerosUnlocked = true;
            return;
        }

        for (int i = 0; i < count; i++)
        {
            _heros[_unlockHeroList[i]] = true;
            if (_unlockHeroList.Count <= 0)
                break;
        }
        _prefs.mSetHeroPurchaseData(_heros);
    }
    #endregion

    #region Double
    public void Purchase_Double()
    {
        _prefs.mIsPermanent2X=true;
    }
    #endregion

    #endregion

    #region Other
    public void Purchase_HeroUnlockAll()
    {
        _prefs.mSetHero_AllUnlock();
        _prefs.mIsAllHerosUnlocked = true;
    }

    public void purchase_PropsUnlockAll()
    {
        _prefs.mIsAllPropsUnlocked = true;
        _prefs.mPropUnlockData = BaseDatas.mMaximumProp;
        _prefs.mPropUnlockGold = -1;
        _prefs.mGold = -1; 
    }
    #endregion

    /// <summary>
    /// Marks every prop, every hero and the permanent double as owned in one call.
    /// </summary>
    public void YouAreMyDad()
    {
        _prefs.mGold = -1;
        _prefs.mPropUnlockData = BaseDatas.mMaximumProp;
        _prefs.mSetHero_AllUnlock();

        _prefs.mIsPermanent2X = _prefs.mIsAllHerosUnlocked = _prefs.mIsAllPropsUnlocked = true;
    }
}
