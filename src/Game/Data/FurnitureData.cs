/*
 * Describes a furniture item from its configuration row, with its type, quality and list of
 * bonuses, and supplies the icon, frame and text an item cell shows. The constructor loads the row
 * and passes it to the inherited Update. It then sets type, quality and bonuses from the row and
 * leaves InstanceID at 0. Each bonus reuses AttributeData by storing its bonus type as the
 * attribute tag.
 */
using System;
using System.Collections.Generic;


using cfg;

using pellanix;

namespace Game.Data
{
    /// <summary>
    /// 家具信息类
    /// </summary>
    public class FurnitureData : BaseObject<FurnitureData>,
        IItemCellData
    {
        public int InstanceID;
        public int TypeID;
        public int Dura;
        public FurnitureType Type;
        public List<FurnitureAddition> Addition;

        public string Name = String.Empty;
        public string Desc = String.Empty;
        public string Icon = String.Empty;
        public QualityType Qua = QualityType.White;

        public FurnitureData(int typeID)
        {
            FurnitureDefine define = Singleton<GameMainManager>.instance.config.GetFurnitureByID(typeID);
            Update(define);
            TypeID = typeID;
            InstanceID = 0;
            Type = (FurnitureType)define.Type;
            Qua = (QualityType)define.Qua;
            Addition = define.GetAddition();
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
            get { return String.Empty; }
        }

        string IItemCellData.Desc
        {
            get { return Desc; }
        }

        string IItemCellData.Name
        {
            get { return Name; }
        }

        /// <summary>
        /// 家具效果属性
        /// </summary>
        public class FurnitureAddition : AttributeData
        {
            /// <summary>
            /// The bonus type is stored in the attribute tag field, which is why Name casts Type
            /// back.
            /// </summary>
            public FurnitureAddition(FurnitureAdditionType additionType, ValueType valueType, int value)
                     : base((PropTag)additionType, valueType, value)
            {
            }
            public string Name
            {
                get
                {
                    switch ((FurnitureAdditionType)Type)
                    {
                        case FurnitureAdditionType.Exp:
                            return "经验";
                        case FurnitureAdditionType.XiuWei:
                            return "修为";
                        case FurnitureAdditionType.LingWu:
                            return "感悟";
                        // Bonus types without a mapping give an empty name.
                        default:
                            return string.Empty;
                    }
                }
            }

            public override string ToString()
            {
                // Adds "+" only for positive values. Value 5 gives Name followed by "+" and
                // ValueString, while 0 or a negative value gets no sign prefix.
                return $"{Name} {(Value <= 0 ? string.Empty : "+")}{ValueString}";
            }
        }
    }
}
