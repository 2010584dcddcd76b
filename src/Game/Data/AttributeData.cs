/*
 * Keeps a set of stat bonuses in which each entry is identified by the pair of its stat kind and
 * value kind, so a flat bonus and a percentage bonus to the same stat are kept apart.
 * AttributeList stores the entries in a dictionary keyed by a string built from that pair. Its
 * add, reduce and combine methods rely on AttributeData's arithmetic operators to build new entry
 * objects rather than change existing ones. Entries passed in by callers are cloned before they
 * are stored, and the list operators always build a fresh list without changing either operand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Game.Data
{
    /// <summary>
    /// 属性列表
    /// </summary>
    [Serializable]
    public class AttributeList : BaseObject<AttributeList>
    {
        /// <summary>
        /// 属性数据
        /// </summary>
        private Dictionary<string, AttributeData> dic = new Dictionary<string, AttributeData>();

        public AttributeList()
        {
        }

        /// <summary>
        /// 清空属性
        /// </summary>
        public void Clear()
        {
            dic.Clear();
        }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return dic.Count; }
        }

        /// <summary>
        /// 属性值集合
        /// </summary>
        public ICollection<AttributeData> AttributeValues
        {
            get { return dic.Values; }
        }

        /// <summary>
        /// 添加属性值
        /// </summary>
        /// <param name="data"></param>
        public void AddValue(AttributeData data)
        {
            if (data == null)
            {
                return;
            }

            // The key matches data's own Type and ValueType, so the AttributeData + operator below
            // always sees two matching entries and returns their sum, not null.
            string key = GetKey(data.Type, data.ValueType);
            if (dic.ContainsKey(key))
            {
                // The operator builds a new object, so the caller's data is never stored and the
                // old entry object is left unchanged.
                dic[key] = dic[key] + data;
            }
            else
            {
                // Cloned so that later changes made by the caller to data cannot alter the stored
                // bonus.
                dic.Add(key, data.Clone());
            }
        }

        /// <summary>
        /// 减属性值
        /// </summary>
        /// <param name="data"></param>
        public void ReduceValue(AttributeData data)
        {
            string key = GetKey(data.Type, data.ValueType);
            if (dic.ContainsKey(key))
            {
                dic[key] = dic[key] - data;
            }
            else
            {
                // With no entry yet, a reduction is stored as a negative bonus, so reducing an
                // empty list by Attack flat 5 leaves an Attack flat entry of -5.
                AttributeData clone = data.Clone();
                clone.Value *= -1;
                dic.Add(key, clone);
            }
        }

        /// <summary>
        /// 设置属性 (有则替换、没有则增加)
        /// </summary>
        /// <param name="data"></param>
        public void AddAttribute(AttributeData data)
        {
            if (data == null)
            {
                return;
            }

            // Unlike AddValue, an existing value is replaced, not summed: setting Attack flat 3
            // over a stored 10 leaves 3.
            string key = GetKey(data.Type, data.ValueType);
            if (dic.ContainsKey(key))
            {
                dic[key] = data.Clone();
            }
            else
            {
                dic.Add(key, data.Clone());
            }
        }

        /// <summary>
        /// 是否有某个属性类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool Contains(PropTag type, ValueType valueType)
        {
            string key = GetKey(type, valueType);
            return dic.ContainsKey(key);
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public AttributeData GetAttribute(PropTag type, ValueType valueType = ValueType.Num)
        {
            AttributeData data;
            string key = GetKey(type, valueType);
            dic.TryGetValue(key, out data);
            // A lookup never returns null, and it is not read-only: a missing pair gets a zero
            // entry added, which raises Count.
            if (data == null)
            {
                data = new AttributeData()
                {
                    Type = type,
                    ValueType = valueType,
                    Value = 0
                };
                // AddAttribute stores a clone, so when the entry was just created, the returned
                // object is not the stored one. For an existing pair the stored instance itself is
                // returned.
                AddAttribute(data);
            }

            return data;
        }

        /// <summary>
        /// 移除属性
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public AttributeData RemoveAttribute(PropTag type, ValueType valueType)
        {
            string key = GetKey(type, valueType);
            if (dic.ContainsKey(key))
            {
                // Returns the removed entry, or null when the pair was absent, so callers can tell
                // whether anything was removed.
                AttributeData result = dic[key];
                dic.Remove(key);
                return result;
            }

            return null;
        }

        private static string GetKey(PropTag type, ValueType valueType)
        {
            // Joins the names of both enum values with an underscore, which gives one distinct key
            // for each pair.
            return type.ToString() + "_" + valueType.ToString();
        }

        public static AttributeList operator +(AttributeList lhs, AttributeList rhs)
        {
            if (lhs == null && rhs == null)
            {
                // Null is returned only when both operands are null. Otherwise the result is a new
                // list.
                return null;
            }

            AttributeList result = new AttributeList();
            ICollection<AttributeData> datas = null;
            if (lhs == null)
            {
                datas = rhs.AttributeValues;
                foreach (AttributeData attr in datas)
                {
                    // With one operand null, the result is a copy of the other list, with each
                    // entry cloned through AddAttribute.
                    result.AddAttribute(attr);
                }

                return result;
            }

            if (rhs == null)
            {
                datas = lhs.AttributeValues;
                foreach (AttributeData attr in datas)
                {
                    result.AddAttribute(attr);
                }

                return result;
            }

            datas = lhs.AttributeValues;
            foreach (AttributeData attr in datas)
            {
                // Both lists are summed pair by pair: {Attack flat 10} + {Attack flat 5, Attack
                // percent 200} gives {Attack flat 15, Attack percent 200}.
                result.AddValue(attr);
            }

            datas = rhs.AttributeValues;
            foreach (AttributeData attr in datas)
            {
                result.AddValue(attr);
            }

            return result;
        }

        public static AttributeList operator -(AttributeList lhs, AttributeList rhs)
        {
            if (lhs == null && rhs == null)
            {
                return null;
            }

            AttributeList result = new AttributeList();
            ICollection<AttributeData> datas = null;
            if (lhs == null)
            {
                datas = rhs.AttributeValues;
                foreach (AttributeData attr in datas)
                {
                    // A null left side acts as an empty list, so the result holds every right-hand
                    // entry negated.
                    result.ReduceValue(attr);
                }

                return result;
            }

            if (rhs == null)
            {
                datas = lhs.AttributeValues;
                foreach (AttributeData attr in datas)
                {
                    result.AddAttribute(attr);
                }

                return result;
            }

            datas = lhs.AttributeValues;
            foreach (AttributeData attr in datas)
            {
                // The left side is copied first and then reduced. Pairs found only on the right
                // come out negative, for example {Attack flat 10} - {Defense flat 4} gives {Attack
                // flat 10, Defense flat -4}.
                result.AddValue(attr);
            }

            datas = rhs.AttributeValues;
            foreach (AttributeData attr in datas)
            {
                result.ReduceValue(attr);
            }

            return result;
        }

        public override string ToString()
        {
            string result = string.Empty;
            foreach (var val in dic.Values)
            {
                // Each entry is followed by two spaces, including the last one, and an empty list
                // gives an empty string.
                result = result + val.ToString() + "  ";
            }

            return result;
        }
    }

    /// <summary>
    /// 属性数据
    /// </summary>
    [Serializable]
    public class AttributeData : BaseObject<AttributeData>
    {
        /// <summary>
        /// 属性类型
        /// </summary>
        public PropTag Type;
        /// <summary>
        /// 值类型 数字、百分数
        /// </summary>
        public ValueType ValueType;
        /// <summary>
        /// 值
        /// </summary>
        public int Value;

        public AttributeData()
        {
        }

        /// <summary>
        /// For a percentage, value is in hundredths of a percent, as ValueString shows.
        /// </summary>
        public AttributeData(PropTag type, ValueType valueType, int value)
        {
            Type = type;
            this.ValueType = valueType;
            Value = value;
        }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get { return GameDef.PropTagToString(Type) + GameDef.ValueTypeToString(ValueType); }
        }

        /// <summary>
        /// 值字符串
        /// </summary>
        public string ValueString
        {
            // A flat value prints as is, while a percentage is divided by 100, so a Value of 250
            // prints as "2.5%".
            get { return ValueType == ValueType.Num ? Value.ToString() : ((float) Value / 100).ToString() + "%"; }
        }

        public static AttributeData operator +(AttributeData lhs, AttributeData rhs)
        {
            // A null operand acts as "no bonus": the other side is cloned, so the result never
            // shares an object with an operand.
            if (lhs == null && rhs == null)
            {
                return null;
            }

            if (lhs == null)
            {
                return rhs.Clone();
            }

            if (rhs == null)
            {
                return lhs.Clone();
            }

            // Entries whose Type or ValueType differ cannot be combined, and the result is null.
            if (lhs.Type == rhs.Type && lhs.ValueType == rhs.ValueType)
            {
                AttributeData result = new AttributeData();
                result.Type = lhs.Type;
                result.ValueType = lhs.ValueType;
                result.Value = lhs.Value + rhs.Value;
                return result;
            }

            return null;
        }

        public static AttributeData operator -(AttributeData lhs, AttributeData rhs)
        {
            if (lhs == null && rhs == null)
            {
                return null;
            }

            // A null left side gives the right side negated, which matches ReduceValue on a
            // missing key.
            if (lhs == null)
            {
                AttributeData result = rhs.Clone();
                result.Value *= -1;
                return result;
            }

            if (rhs == null)
            {
                AttributeData result = (lhs.Clone());
                return result;
            }

            if (lhs.Type == rhs.Type && lhs.ValueType == rhs.ValueType)
            {
                var result = new AttributeData();
                result.Type = lhs.Type;
                result.ValueType = lhs.ValueType;
                result.Value = lhs.Value - rhs.Value;
                return result;
            }

            return null;
        }

        /// <summary>
        /// Keeps the stat kind and value kind and scales only Value, for example Attack flat 3 * 4
        /// gives 12.
        /// </summary>
        public static AttributeData operator *(AttributeData lhs, int v)
        {
            if (lhs == null)
            {
                return null;
            }

            AttributeData result = new AttributeData();
            result.Type = lhs.Type;
            result.ValueType = lhs.ValueType;
            result.Value = lhs.Value * v;

            return result;
        }

        public static AttributeData operator /(AttributeData lhs, int v)
        {
            if (lhs == null)
            {
                return null;
            }

            AttributeData result = new AttributeData();
            result.Type = lhs.Type;
            result.ValueType = lhs.ValueType;
            // The quotient is rounded to the nearest integer, and Unity rounds .5 halves to the
            // even number, so 7 / 2 gives 4 but 5 / 2 gives 2.
            result.Value = Mathf.RoundToInt((float) lhs.Value / v);

            return result;
        }

        public override string ToString()
        {
            // A "+" is added only for positive values. A negative value brings its own minus sign
            // from ValueString, and zero has no sign.
            return string.Format("{0} {1}{2}", Name, Value <= 0 ? string.Empty : "+", ValueString);
        }
    }
}
