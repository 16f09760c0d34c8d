/*
 * Unlocks a random locked hero as a free gift and shows its head sprite. The pool of locked heroes
 * is built once in Awake from the saved purchase data, and only mUnlockRandHero removes from it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CALNELIA.Audio;

/// <summary>
/// Random to get hero
/// </summary>
public class FreeHeroPanelManage : ControllerSingleton<FreeHeroPanelManage>
{
    #region UIVariable
    public Image img;
    #endregion

    #region PrivateVariable
    private bool[] _allPur;
    private List<int> _idList;
    private int _id;
    private IPrefsManage _prefs;

    private AudioDatas _audioData;
    private mAudio _audio;
    #endregion

    #region UnityEvent
    void Awake()
    {
        _prefs = ManageTemplate<IPrefsManage>.Instance;

        _audioData = ManageTemplate<AudioDatas>.Instance;
        _audio = new mAudio(gameObject, false, _audioData.GiftAvatar, false);

        _idList = new List<int>();
        _allPur = _prefs.mGetHeroAllPurchaseData();

        //Collect the locked characters and store them in this list
        for (int i = 0; i < BaseDatas.mMaximumAvatar; i++)
        {
            if (!_allPur[i])
            {
                _idList.Add(i);
            }
        }
    }
    #endregion

    #region PublicMethods
    public void mUnlockRandHero()
    {
        // Nothing happens once the pool is empty or every hero is already flagged unlocked.
        if (_idList.Count == 0 || _prefs.mIsAllHerosUnlocked)
            return;

        // Random.Range with int arguments excludes the upper bound, so the index stays inside the
        // list.
        _id = Random.Range(0, _idList.Count);
        img.sprite = PlayerGlobal.spriteHeads[_idList[_id]];
        _prefs.mSetHeroPurchaseData(_idList[_id],true);
        // The new hero also becomes the current and active role.
        _prefs.mCurrentHero = _idList[_id];
        PlayerGlobal.mRoleID = _idList[_id];
        _idList.RemoveAt(_id);

        // Taking the last locked hero sets the all-unlocked flag.
        if (_idList.Count == 0)
            _prefs.mIsAllHerosUnlocked = true;

        _audio.Play();
    }
    #endregion

    #region UIEvent
    /// <summary>
    /// Plays the avatar button pulse.
    /// </summary>
    public void Event_AvatarFlash()
    {
        AvatarButtonFlash.Instance.Play();
    }
    #endregion
}
