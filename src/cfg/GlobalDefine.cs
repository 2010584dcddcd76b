/*
 * Holds game-wide tuning values read from config: attribute conversion factors, combat formula
 * factors, repair and appraisal costs, grid and worship costs, stage challenge limits and mail
 * templates. Most members are plain fields. The only behavior is GetRepairCostSilver, which picks
 * the repair cost field that matches an equipment quality, so adding a quality tier means adding
 * both a field and a switch case.
 */
using System.Collections.Generic;
using SimpleJSON;
using Game.Data;
using LitJson;
using cfg;

namespace cfg
{
    public class GlobalDefine
    {
        //属性转化
        public int LiDao2WaiGongFactor;
        public int LiDao2WaiFangFactor;
        public int NeiJin2NeiGongFactor;
        public int NeiJin2NeiFangFactor;
        public int GenGu2QiXueFactor;
        public int GenGu2ZhenQiFactor;
        public int ShenFa2MingZhongFactor;
        public int ShenFa2ShanBiFactor;
        //命中闪避
        public int MingZhongFactor;
        public int LowMingZhongPer;
        //暴击被击
        public int BaoJiFactor;
        public int BaoJiTiaoJieFactor;
        public int LowBaoJiPer;
        //暴击伤害减免
        public int BaoShangFactor;
        public int LowBaoShangPer;
        //防御
        public int FangYuFactor;
        public int LvFactor;
        public int FangYuTiaoJieFactor;
        //格挡
        public int GeDangFactor;
        public int HuaJinFactor;
        //招架
        public int ZhaoJiaFactor;
        //装备修理耗费银两
        public int RepairEquipWhiteSilver;
        public int RepairEquipGreenSilver;
        public int RepairEquipBlueSilver;
        public int RepairEquipPurpleSilver;
        public int RepairEquipOrangeSilver;
        //装备鉴定耗费灵物
        public int EquipGreenDentify;
        public int EquipBlueDentify;
        public int EquipPurpleDentify;
        public int EquipOrangeDentify;
        //小院增加格子和开启丹药背包格子花费宝石
        public int OpenGradenGridDiamond;
        public int OpenSmelterGridDiamond;
        //表示小院任务可否开启
        public int OpenHomeQuest;
        //膜拜1 2 3花费数量
        public int WorshipRank1Cost;
        public int WorshipRank2Cost;
        public int WorshipRank3Cost;
        /// <summary>
        /// These list fields start empty rather than null, so they can be read before any values
        /// are assigned.
        /// </summary>
        public List<int> WorshipRank1CostItemArgs = new List<int>();
        public List<int> WorshipRank2CostItemArgs = new List<int>();
        public List<int> WorshipRank3CostItemArgs = new List<int>();
        //配表生成
        public int OpenArenaConditionID;
        public int ChallengeStageCount;
        public int ChallengeEliteStageCount;
        public int StageRecoverSecs;
        public int EliteStageRecoverSecs;
        public int QuickChallengeStageItemTypeID;
        public int ContestItemID;
        //峡谷邮件模板
        public string PitAbortMail = string.Empty;
        public string PitBeattackMail = string.Empty;
        public string PitFinishedMiningMail = string.Empty;

        public GlobalDefine()
        {
        }       

        /// <summary>
        /// Maps an equipment quality to its repair cost in silver; for example, QualityType.Blue
        /// returns RepairEquipBlueSilver. Any quality not listed in the switch returns 0, so
        /// callers get a zero cost rather than an error.
        /// </summary>
        public int GetRepairCostSilver(QualityType qua)
        {
            int ret = 0;
            switch(qua)
            {
                case QualityType.White: ret=RepairEquipWhiteSilver;break;
                case QualityType.Green: ret=RepairEquipGreenSilver;break;
                case QualityType.Blue: ret=RepairEquipBlueSilver;break;
                case QualityType.Purple: ret=RepairEquipPurpleSilver;break;
                case QualityType.Orange: ret=RepairEquipOrangeSilver;break;
            }
            return ret;
        }
    }
}
