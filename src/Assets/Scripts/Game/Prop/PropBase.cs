using UnityEngine;

/// <summary>
/// base of the props: the helpers they call when the snake meets them
/// </summary>
public class PropBase<T> : ControllerSingleton<T> where T : PropBase<T>
{
    #region Protected Function
    /// <summary>
    /// 摄像机震动
    /// </summary>
    protected void CameraShake()
    {
        ManageTemplate<CameraShakeManage>.Instance.mShaking();
    }

    /// <summary>
    /// 移除碰撞体
    /// </summary>
    protected void DestroyCollider<C>(C collider) where C : Collider2D
    {
        // Callers pass GetComponent's result, which can be null here.
        if (collider != null)
            Destroy(collider);
    }

    /// <summary>
    /// 从道具生成器的列表里移除
    /// </summary>
    protected void DeleteInList(GameObject ob)
    {
        ManageTemplate<PropGenerator>.Instance.RemovePropList(ob);
    }

    /// <summary>
    /// 加分跳字效果 (gold times the double state, as CountdownPanel shows it)
    /// </summary>
    protected void PopupScore(Vector2 pos, int gold)
    {
        // The shown amount is gold times mIsDouble: 50 shows as 100 when mIsDouble is 2.
        ManageTemplate<PopupScoreManage>.Instance.mPopupScore(pos, gold * ManageTemplate<ScoreManage>.Instance.mIsDouble);
    }

    /// <summary>
    /// 设置分数、金币、最佳成绩; one prey more for the free gift
    /// </summary>
    protected void SetScore(int score, int gold)
    {
        ManageTemplate<ScoreManage>.Instance.mSetScoreUI(score);
        // Gold goes to mSetGoldUI as given; in this method only PopupScore applies mIsDouble.
        ManageTemplate<ScoreManage>.Instance.mSetGoldUI(gold);
        ManageTemplate<ScoreManage>.Instance.mSetBest();
        ManageTemplate<FreeGiftManage>.Instance.GetGoldCount();
    }

    /// <summary>
    /// 增加身体
    /// </summary>
    protected void AddSnakeBody(int number)
    {
        for (int i = 0; i < number; i++)
            ManageTemplate<PlayerManage>.Instance.mAddBody();
    }

    /// <summary>
    /// 回血 (PlayerState.mHP adds what it is given)
    /// </summary>
    protected void Healing(float hp)
    {
        ManageTemplate<PlayerState>.Instance.mHP = hp;
    }
    #endregion


    #region Animation Event
    /// <summary>
    /// 延迟删除自己
    /// </summary>
    public void Event_Destroy(float delayTime)
    {
        // Public so animation events can call it. The delay is in seconds; 0 destroys at the end
        // of the frame.
        Destroy(gameObject, delayTime);
    }

    /// <summary>
    /// 延迟删除物体
    /// </summary>
    public void Event_Destroy(GameObject ob, float delayTime)
    {
        Destroy(ob, delayTime);
    }
    #endregion
}
