/*
 * Shared enums for directions, pickup kinds and control input modes.
 */
using UnityEngine;

namespace CALNELIA.Common {
    /// <summary>
    /// 上下左右中
    /// </summary>
    public enum Dir {
        /// <summary>
        /// Null comes first, so a default Dir value is Null.
        /// </summary>
        Null, Up, Down, Left, Right, H, V,
    }

    /// <summary>
    /// 分数，金币，箱子，加速，2倍数
    /// </summary>
    public enum PropType {
        LittleGold, BigGold, GoldBox, SpeedUp, Double
    }

    public enum CtrlType {
        keyType, touchType
    }
}
