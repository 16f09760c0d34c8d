using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 老虎机三个数字: the Bandit's and the Octopus's reels; _godNum is the gold of each payout
/// </summary>
public class z_number : ControllerSingleton<z_number>
{
    #region Constantian
    private const int _reelCount = 3;
    #endregion


    #region Public Field
    public int _godNum;
    public int _minGold = 100;      //Bandit: +500~1,500 in five payouts; Octopus: 300~600
    public int _maxGold = 300;
    public float _spinSpeed = 20f;  //digits a second while spinning
    public Text[] _reels;           //reel i shows the digit of 10^i
    #endregion


    #region Private Field
    private int[] _digits = new int[_reelCount];
    private bool[] _isSpin = new bool[_reelCount];
    private float _spin;
    #endregion


    #region Unity Event
    void Update()
    {
        _spin += Time.deltaTime * _spinSpeed;
        for (int i = 0; i < _reelCount; i++)
        {
            if (_isSpin[i])
                ShowDigit(i, ((int)_spin + i * 3) % 10);
        }
    }
    #endregion


    #region Public Function
    /// <summary>
    /// 开始转动: the next payout is drawn, every reel spins
    /// </summary>
    public void OnStart()
    {
        // The int overload's upper bound is exclusive, hence + 1: 100 to 300 inclusive.
        int gold = Random.Range(_minGold, _maxGold + 1);
        // For example, 247 gives digits 7, 4 and 2, and CalNumber rebuilds 247. Above 999 the
        // thousands are lost: 1234 gives 234.
        _digits[0] = gold % 10;
        _digits[1] = gold / 10 % 10;
        _digits[2] = gold / 100 % 10;

        for (int i = 0; i < _reelCount; i++)
            _isSpin[i] = true;

        CalNumber();
    }

    /// <summary>
    /// 停止第 index 个数字
    /// </summary>
    public void OnEnd(int index)
    {
        // index must be 0 to 2.
        _isSpin[index] = false;
        ShowDigit(index, _digits[index]);
    }

    /// <summary>
    /// 计算金币: the number the reels stop at
    /// </summary>
    public void CalNumber()
    {
        _godNum = _digits[2] * 100 + _digits[1] * 10 + _digits[0];
    }
    #endregion


    #region Private Function
    private void ShowDigit(int index, int digit)
    {
        _reels[index].text = digit.ToString();
    }
    #endregion
}
