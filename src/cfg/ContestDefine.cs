using UnityEngine;
using System;

namespace cfg
{
    [Serializable]
    public class ContestDefine
    {
        public int ID;                  // 比试ID
        public int ConditionID;         // 触发条件

        public string Name = string.Empty;  // 名字
        public int MyHP;                // 玩家的生命值
        public int EnemyHP;             // 对手HP
        public int LostRewardID;        // 失败获得奖励ID
        public int WinRewardID;         // 胜利获得奖励ID
        public int Millisecond;         // 单次时长，单位：毫秒
        public string Texture = string.Empty;     // 比试皮肤，随机选择一种
        public string Item = string.Empty; // 赛前物品，与PropsTypeID关联的复杂数组

        #region 额外数据

        /// <summary>
        /// 奖励类型，静态数据，没有意义，城市据战使用
        /// </summary>
        public int RewardType { get; set; }

        /// <summary>
        /// 奇门的属性类型，根据NPC的数据计算出来，在NPC数据变更后重新计算。
        /// </summary>
        public ZhaoShiTag GestTag { get; set; }
        /// <summary>
        /// 棋艺的类型
        /// </summary>
        public int PieceTypeID { get; set; }
        /// <summary>
        /// 奇门的类型
        /// </summary>
        public int MijiTypeID { get; set; }
        /// <summary>
        /// 棋艺的类型
        /// </summary>
        public int GestTypeID { get; set; }
        /// <summary>
        /// 神兽的类型
        /// </summary>
        public int PetTypeID { get; set; }

        #endregion
    }
}
