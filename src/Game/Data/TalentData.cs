/*
 * Models a talent tree in which each Talent owns a set of TalentPoints linked to parent points,
 * and talents may have a parent talent. Create builds the point tree from configuration rows, one
 * row per point level. UpdateData then refreshes every point from its level rows, sums the
 * attributes of levelled points and derives the talent state. After changing any point level, call
 * UpdateData on the talent so the totals, counts and state follow.
 */
using System;
using System.Collections.Generic;

using cfg;

using pellanix;

using BaseTalentData = cfg.TalentDefine;
using BaseTalentPointData = cfg.TalentPointDefine;
using Vector2Int = UnityEngine.Vector2Int;

namespace Game.Data
{
    [Serializable]
    public class Talent : BaseTree<Talent>
    {


        /// <summary>
        /// Points keyed by PointID, filled once by Create.
        /// </summary>
        private Dictionary<int, TalentPoint> points;

        public int ID
        {
            get; set;
        }
        public string Name
        {
            get; set;
        }

        public Vector2Serializer Pos
        {
            get; set;
        }

        public TalentState State
        {
            get; set;
        }

        public int ActivedPointCount { // 显示 X / Y
            get; set;
        }

        public int ActivablePointCount
        { // 可激活星球数
            get; set;
        }

        public AttributeList Attribute
        {
            get;
            set;
        }

        public AttributeList AttributeAdditions
        {
            get; set;
        }

        public static Talent Create(int id)
        {
            BaseTalentData define = Singleton<GameMainManager>.instance.config.GetTalentByID(id);
            List<BaseTalentPointData> pointDefines = Singleton<GameMainManager>.instance.config.GetTalentPointsByTalentID(id);

            Talent talent = new Talent();
            talent.ID = id;
            talent.Name = define.Name;
            talent.Pos = Vector2Serializer.Create(define.GetPos());
            // The number of levelled points needed to earn the talent's own Attribute bonus and to
            // unlock child talents.
            talent.ActivablePointCount = define.PointCount;
            talent.Attribute = define.GetAttribute();
            talent.points = new Dictionary<int, TalentPoint>();

            // Copied so rows can be removed while they are placed; each row is one level of one
            // point.
            List<BaseTalentPointData> list = new List<BaseTalentPointData>(pointDefines);
            int cycle = 0;
            // Cycles through the remaining rows, skipping any whose parent point is not placed
            // yet, until all are consumed. Example: for rows [B(parent A), A, A], B is skipped,
            // the first A is placed, the second A raises A's MaxLv to 2, then B is placed under A.
            // Every nonzero Parent must name a PointID among these rows for the loop to end.
            while (list.Count > 0)
            {
                if (cycle >= list.Count)
                    cycle = 0;
                BaseTalentPointData pointDefine = list[cycle];
                if (talent.points.ContainsKey(pointDefine.PointID))
                {
                    // cycle is not advanced after a removal because the next row has shifted into
                    // this slot.
                    list.Remove(pointDefine);
                    talent.points[pointDefine.PointID].MaxLv++;
                }
                else if (pointDefine.Parent != 0 && !talent.points.ContainsKey(pointDefine.Parent))
                {
                    cycle++;
                    continue;
                }
                else
                {
                    TalentPoint point = new TalentPoint(pointDefine.PointID);
                    point.MaxLv = 1;
                    if (pointDefine.Parent != 0)
                    {
                        TalentPoint parentPoint = talent.points[pointDefine.Parent];
                        point.Parent = parentPoint;
                    }
                    talent.points.Add(pointDefine.PointID, point);
                    list.Remove(pointDefine);
                }
            }
            // Points start at Lv 0, and AttributeAdditions stays unset until UpdateData runs.
            return talent;
        }

        public void UpdateData()
        {
            AttributeAdditions = new AttributeList();

            int count = 0;
            foreach (TalentPoint point in points.Values)
            {
                // Each point refreshes first so that its AttributeAdditions reflect its current
                // level.
                point.UpdateData();
                if (point.Lv > 0)
                {
                    AttributeAdditions += point.AttributeAdditions;
                    count++;
                }
            }

            // The talent's own bonus applies once enough points are levelled. With
            // ActivablePointCount 3 and 3 levelled points it is added, and with a count of 0 it is
            // always added.
            if (count >= ActivablePointCount)
                AttributeAdditions += Attribute;
            ActivedPointCount = count;

            // A talent with no levelled points becomes activable when it is a root or when its
            // parent talent has at least the parent's ActivablePointCount points levelled.
            if (ActivedPointCount > 0)
                State = TalentState.Actived;
            else if (Parent == null || Parent.ActivedPointCount >= Parent.ActivablePointCount)
                State = TalentState.Activable;
            else
                State = TalentState.UnActive;
        }

        public ICollection<TalentPoint> TalentPointValues
        {
            get { return this.points.Values; }
        }

        public void ResetPoints()
        {
            // Only the points are reset; the talent's totals and state change once UpdateData is
            // called.
            foreach (var point in points.Values)
            {
                point.Lv = 0;
                point.UpdateData();
            }
        }

        public TalentPoint GetPoint(int id)
        {
            TalentPoint point;
            // Returns null when the ID is not part of this talent.
            points.TryGetValue(id, out point);
            return point;
        }
    }

    [System.Serializable]
    public class TalentPoint : BaseTree<TalentPoint>
    {
        public TalentPoint(int id, int lv = 0)
        {
            ID = id;
            Lv = lv;
            State = TalentState.UnActive;
            AttributeAdditions = new AttributeList();
        }

        public int ID
        {
            get; set;
        }

        public int Num
        {
            get; set;
        }

        public TalentPointType Type
        {
            get; set;
        }

        public TalentState State
        {
            get; set;
        }


        public Vector2Serializer Pos { get; set; }

        public int Lv { get; set; }

        public int MaxLv { get; set; }

        public string Name { get; set; }

        public int ParentLvLimit { get; set; }

        public int HeroLvLimit { get; set; }

        public int LvUpSilver { get; set; }

        public int LvUpItem { get; set; }

        public int LvUpItemCount { get; set; }

        public int ResetItem
        {
            get; set;
        }

        public int ResetItemCount
        {
            get; set;
        }

        public AttributeList AttributeAdditions
        {
            get; set;
        }


        public void UpdateData()
        {
            // Clears every derived field first so values from a previous level never carry over.
            Pos = Vector2Serializer.Create(Vector2Int.zero);
            Name = string.Empty;
            Num = 0;
            ParentLvLimit = 0;
            HeroLvLimit = 0;
            LvUpSilver = 0;
            LvUpItem = 0;
            LvUpItemCount = 0;
            ResetItem = 0;
            ResetItemCount = 0;
            AttributeAdditions = new AttributeList();
            // The current level's row supplies attributes and reset cost, and the next level's row
            // supplies display values and upgrade requirements. Without a current row the
            // additions stay empty, and without a next row the upgrade costs stay 0.
            BaseTalentPointData define = Singleton<GameMainManager>.instance.config.GetTalentPointByPointIdAndLv(ID, Lv);
            BaseTalentPointData nextDefine = Singleton<GameMainManager>.instance.config.GetTalentPointByPointIdAndLv(ID, Lv + 1);

            if (define != null)
            {
                Num = define.Num;
                Pos = Vector2Serializer.Create(define.GetPos());
                Name = define.Name;
                Type = (TalentPointType)define.Type;

                ResetItem = define.ResetItem;
                ResetItemCount = define.ResetItemCount;

                AttributeAdditions = define.GetAttribute();
            }
            // Display fields from the next level override those of the current level.
            if (nextDefine != null)
            {
                Num = nextDefine.Num;
                Pos = Vector2Serializer.Create(nextDefine.GetPos());
                Name = nextDefine.Name;
                Type = (TalentPointType)nextDefine.Type;
                ParentLvLimit = nextDefine.ParentLvLimit;
                HeroLvLimit = nextDefine.PlayerLvLimit;
                LvUpSilver = nextDefine.LvUpSilver;
                LvUpItem = nextDefine.LvUpItem;
                LvUpItemCount = nextDefine.LvUpItemCount;
            }

            // If neither row exists, State keeps its previous value.
            if (define != null || nextDefine != null)
            {
                if (Lv > 0)
                    State = TalentState.Actived;
                else if (Parent == null || Parent.Lv >= ParentLvLimit)
                    State = TalentState.Activable;
                else
                    State = TalentState.UnActive;
            }
        }
    }

}
