/*
 * Describes an inventory item by its configuration row and supplies the icon, frame, count text
 * and coloured name for item cells. The typeID constructor fills everything from the row and
 * leaves InstanceID at 0. Create builds from the message's type ID, then passes the message to the
 * inherited Update and takes its instance ID.
 */
using System;

using cfg;
using pellanix;

using UnityEngine;

namespace Game.Data
{
    [Serializable]
    public class PropsData : BaseObject<PropsData>,
        IItemCellData
    {
        public int InstanceID;
        public int TypeID;
        public int Count;
        public PropsType Type;
        public int PriceType;
        public int Price = 0;
        public int SellPrice = 0;
        public int IsPack = 0;
        public int MaxPackCount = 0;
        public bool IsCanSell;
        public bool IsCanUse;
        public bool IsCanDiscard = false;
        public int ComposeID = 0;
        public int RewardID = 0; //根据物品或礼包物品配置的RewardID，随机奖励一个从reward表中(1星物品点击加成属性区域，其余打开奖励面板)；
        public int Lv;
        public SexType Sex;
        public int School;
        public ZhaoShiTag GestPhase;
        public int GestPhaseLv;

        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Icon = string.Empty;
        public QualityType Qua = QualityType.White;


        public PropsData()
        {
        }

        public PropsData(int typeID, int count = 0)
        {
            var define = Singleton<GameMainManager>.instance.config.GetItemByID(typeID);
            Update(define);
            TypeID = typeID;
            Count = count;
            // InstanceID stays 0 unless Create sets it from a message.
            InstanceID = 0;
            Type = (PropsType)define.Type;
            GestPhase = (ZhaoShiTag)define.GestPhase;
            Sex = (SexType)define.Sex;
            Qua = (QualityType)define.Qua;
            // The configuration stores these flags as ints, and any nonzero value means true.
            IsCanUse = define.IsCanUse != 0;
            IsCanSell = define.IsCanSell != 0;
            UpdateData();
        }

        public string SpriteAtlasName
        {
            get { return "Icon_Items"; }
        }

        public string SpriteName
        {
            get { return Icon; }
        }

        public string FrameName
        {
            get { return Qua.GetQuaCellFrame(); }
        }

        public float IconScale
        {
            get { return 0.9f; }
        }

        public string Text
        {
            // The count is shown only when it is at least one; a count of 0 or less shows nothing.
            get { return Count >= 1 ? Count.ToString() : String.Empty; }
        }

        string IItemCellData.Desc
        {
            get { return Desc; }
        }

        string IItemCellData.Name
        {
            // The name is wrapped in the colour of its quality.
            get { return RichTextUtil.AddColor(Name, RichTextUtil.GetQuaColor(Qua)); }
        }

        public static PropsData Create(Pb.ItemInfoMsg obj)
        {
            // Configuration values are loaded first, and the message is applied after them.
            PropsData data = new PropsData(obj.TypeID);
            data.Update(obj);
            data.InstanceID = obj.ID;
            return data;
        }

        public override string ToString()
        {
            // Example: an item named Herb with Count 3 prints "Herb x3".
            return string.Format("{0} x{1}", Name, Count);
        }
    }
}
