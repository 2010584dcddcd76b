/*
 * Builds the equipment random-attribute record from a server message: the base Update(obj) runs
 * first, then Attribute is built from the message fields.
 */
using pellanix;
using System;
using Pb;
using UnityEngine;
namespace Game.Data
{
    [Serializable]
    public class EquipRandomAttrData : BaseObject<EquipRandomAttrData>
    {
        public int AttrPos;
        public AttributeData Attribute;

        public static EquipRandomAttrData Create(Pb.EquipRandAttrMsg obj)
        {
            var data = new EquipRandomAttrData();
            data.Update(obj);

            // The numeric type fields in the message are cast to the PropTag and ValueType enums.
            data.Attribute = new AttributeData((PropTag)obj.AttrType, (ValueType)obj.ValueType, obj.AttrValue);
            return data;
        }
    }
}
