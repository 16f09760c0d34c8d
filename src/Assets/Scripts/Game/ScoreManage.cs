/*
 * Keeps the in-run score, gold, best record and coin multiplier, and mirrors them onto the game
 * canvas texts and HP bar. mAwake must run first: it loads best and gold from the prefs manager,
 * finds the UI objects by path and sets the multiplier, and every other method relies on those
 * references. Gold is written back to prefs on each pickup, while the best record is written only
 * when mSetBest is called. Once all props are unlocked, gold stops counting and its text becomes a
 * fixed label.
 */
using CALNELIA.Audio;
using UnityEngine;
using UnityEngine.UI;

public class ScoreManage : ManageTemplate<ScoreManage>
{
    /// <summary>
    /// Coin multiplier used by mSetGoldUI: 1 normally and 2 while doubled, whether temporarily or
    /// through the permanent or all-unlocked flags. It is 0 until mAwake or mSetDouble sets it.
    /// </summary>
    int _isDouble = 0;
    int _score = 0;
    int _best = 0;
    int _gold = 0;
    float _hp = 0f;
    bool _isAddorSub = false;
    Text _txtScore;
    Text _txtBest;
    Text _txtGold;
    Image _imgHP;
    Effect_Jump _jump;
    Effect_ChangeColor _changeColor;
    IPrefsManage _prefs;

    /// <summary>
    /// 当前的加倍状态：1为普通加倍；2为永久加倍
    /// </summary>
    public int mIsDouble { get { return _isDouble; } }
    /// <summary>
    /// 获取当前的克数
    /// </summary>
    public int mGetScore { get { return _score; } }
    /// <summary>
    /// 获取当前的最佳成绩
    /// </summary>
    public int mGetBest { get { return _best; } }
    /// <summary>
    /// 获取当前的金币数量
    /// </summary>
    public int mGetGold { get { return _gold; } }
    /// <summary>
    /// 获取当前的健康值
    /// </summary>
    public float mHP { get { return _hp; } }
    /// <summary>
    /// 用于判断当前是增长还是减少HP：假为减，真为增
    /// </summary>
    public bool mIsAddorSub { set { _isAddorSub = value; } get { return _isAddorSub; } }

    public void mAwake()
    {
        _prefs = ManageTemplate<IPrefsManage>.Instance;

        _hp = 1f;
        _score = 0;
        _best = ManageTemplate<IPrefsManage>.Instance.mBest;
        _gold = ManageTemplate<IPrefsManage>.Instance.mGold;

        _txtScore = GameObject.Find("GameCanvas/SceneUI/Score").GetComponent<Text>();
        _txtBest = GameObject.Find("GameCanvas/SceneUI/Best").GetComponent<Text>();
        _txtGold = GameObject.Find("GameCanvas/SceneUI/Money").GetComponent<Text>();
        _imgHP = GameObject.Find("GameCanvas/SceneUI/HPgroup/HP").GetComponent<Image>();

        this._txtScore.text = IMathf.ThousandSeparator(_score);
        this._txtBest.text = "BEST:" + IMathf.ThousandSeparator(_best);

        // With every prop unlocked, the multiplier is forced to 2 without going through
        // mSetDouble, and the gold text shows a fixed label because mSetGoldUI ignores gold from
        // then on.
        if (_prefs.mIsAllPropsUnlocked)
        {
            _isDouble = 2;
            _txtGold.text = ">> PLUTE <<";
            _txtGold.fontSize = 20;
        }
        else
        {
            mSetDouble(false);
            _txtGold.text = IMathf.ThousandSeparator(_gold);
        }
        
        _jump = _imgHP.GetComponent<Effect_Jump>();
        _changeColor = _imgHP.GetComponent<Effect_ChangeColor>();
    }

    /// <summary>
    /// 设置当前加倍状态
    /// </summary>
    /// <param name="isDouble">真获得加倍，假表示普通</param>
    public void mSetDouble(bool isDouble)
    {
        // The permanent flag overrides the argument, so calling mSetDouble(false) at game over
        // never drops a permanent doubling back to 1.
        if (_prefs.mIsPermanent2X) {
            _isDouble = 2;
            return;
        }
        if (isDouble)
        {
            _isDouble = 2;
        }
        else
        {
            _isDouble = 1;
        }
    }
    /// <summary>
    /// 设置当前的健康值
    /// </summary>
    /// <param name="hp">健康值</param>
    public void mSetHPUI(float hp)
    {
        // Only the bar fill and its effects change here; the _hp field is left as it is. Set
        // mIsAddorSub before calling, because it chooses green for a gain, or red plus the HP mask
        // for a loss.
        _imgHP.fillAmount = hp;
        _jump.mDo();
        if (_isAddorSub)
        {
            _changeColor.mDo(new Color(0.4f,0.8f,0.4f,1f));
        }
        else
        {
            _changeColor.mDo(new Color(1f, 0, 0, 1f));
            ManageTemplate<HPMaskPanelManage>.Instance.ShowHPMask();
        }
    }
    /// <summary>
    /// 设置当前得分
    /// </summary>
    /// <param name="added">加分</param>
    public void mSetScoreUI(int added)
    {
        // Adds to the running total in _score and redraws the whole total.
        _score += added;
        _txtScore.text = IMathf.ThousandSeparator(_score);
    }
    /// <summary>
    /// 设置当前金币数量
    /// </summary>
    /// <param name="added">加金币</param>
    public void mSetGoldUI(int added)
    {
        if (_prefs.mIsAllPropsUnlocked) return;
        // The pickup is scaled by the multiplier, so added 5 with _isDouble 2 adds 10. The new
        // total is saved to prefs immediately.
        _gold += added * _isDouble;
        _txtGold.text = IMathf.ThousandSeparator(_gold);
        ManageTemplate<IPrefsManage>.Instance.mGold = _gold;
    }
    /// <summary>
    /// 设置成绩记录
    /// </summary>
    public void mSetBest()
    {
        // Compares against the stored best, not _best, which keeps the value read in mAwake. A tie
        // leaves the record unchanged.
        if (_score > ManageTemplate<IPrefsManage>.Instance.mBest)
        {
            ManageTemplate<IPrefsManage>.Instance.mBest = _score;
            _txtBest.text = "BEST:" + IMathf.ThousandSeparator(_score);
        }
    }
}
