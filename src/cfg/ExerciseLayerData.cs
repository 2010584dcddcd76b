using UnityEngine;

namespace cfg
{
    /// <summary>
    /// 武学经脉，包含所有数据，配置表可以直接取得
    /// </summary>
    public class ExerciseLayerData
    {
        /// <summary>
        /// 技能 or 心法
        /// </summary>
        public ExerciseLayerEnum Layer;
        /// <summary>
        /// 技能ID or 心法ID
        /// </summary>
        public int TemplateID;
        /// <summary>
        /// 行动，防御，吐纳，功法
        /// </summary>
        public TemplateTag TTag;
        /// <summary>
        /// 暗~绝
        /// </summary>
        public ExerciseLayerLvEnum Lv;
    }
}
