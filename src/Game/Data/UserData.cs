/*
 * Holds the client-side model of a player account, its heroes and its equipment, built from server
 * protobuf messages and config tables. Objects come from static Create methods. These first copy
 * same-named, same-typed members by reflection, then set by hand the fields whose names or types
 * differ. UserData keys heroes, equipment slots and the equipment, item and furniture packs by ID,
 * while HeroData keeps its own equipment, pill phases, gests, pets and talents. Totals are rebuilt
 * from all sources by UpdateData, and equipment totals also read slot levels from the global user
 * data on GameMainManager.
 */
using System;
using System.Collections.Generic;
using Analytics;
using cfg;
using Pb;
using UnityEngine;

namespace Game.Data
{
    /// <summary>
    /// Base for data objects, where T is the derived type so that Clone and DeepClone hand back
    /// that type directly.
    /// </summary>
    [Serializable]
    public class BaseObject<T> where T : class
    {
        /// <summary>
        /// Copies, by reflection, each public field and property of this object whose name exists
        /// as a public field or property on obj, but only when the runtime type of obj's value
        /// equals the target's declared type exactly. Null values and mismatches are skipped, so a
        /// number in a message never fills an enum field. That is why the Create methods assign
        /// such fields by hand afterwards. Private members such as the dictionaries are untouched,
        /// and a null obj does nothing.
        /// </summary>
        public void Update(object obj)
        {
            if (obj == null)
            {
                return;
            }
            Type objType = obj.GetType();
            Type curType = GetType();
            System.Reflection.FieldInfo[] curFields = curType.GetFields();
            foreach (System.Reflection.FieldInfo field in curFields)
            {
                object value = GetValue(objType, field.Name, obj);
                // Exact type equality, not assignability: a value whose type only derives from the
                // member type is skipped too.
                if (value != null && value.GetType() == field.FieldType)
                {
                    field.SetValue(this, value);
                }
            }
            System.Reflection.PropertyInfo[] curProperty = curType.GetProperties();
            foreach (System.Reflection.PropertyInfo property in curProperty)
            {
                object value = GetValue(objType, property.Name, obj);
                if (value != null && value.GetType() == property.PropertyType)
                {
                    property.SetValue(this, value, null);
                }
            }
        }
        /// <summary>
        /// Shallow copy: reference members such as dictionaries and AttributeList instances are
        /// shared with the original, so changing them through the clone changes both.
        /// </summary>
        public T Clone()
        {
            return this.MemberwiseClone() as T;
        }
        //深度拷贝,这个效率比较低，慎用
        public T DeepClone()
        {
            // Round-trips the whole object graph through BinaryFormatter in memory, so every
            // object reachable from this one must be serializable for Serialize to succeed; the
            // stream is rewound before it is read back.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Clone));
                formatter.Serialize(ms, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return formatter.Deserialize(ms) as T;
            }
        }
        /// <summary>
        /// Hook for recomputing derived values; empty here and overridden by HeroData and
        /// EquipData.
        /// </summary>
        public virtual void UpdateData() { }

        /// <summary>
        /// Looks name up on obj as a public field first, then as a public property; returns null
        /// when neither exists, which Update treats as nothing to copy.
        /// </summary>
        private object GetValue(Type type, string name, object obj)
        {
            System.Reflection.FieldInfo field = type.GetField(name);
            if (field != null)
            {
                return field.GetValue(obj);
            }
            System.Reflection.PropertyInfo property = type.GetProperty(name);
            if (property != null)
            {
                return property.GetValue(obj, null);
            }
            return null;
        }

        private void CopyValue(Type type, string name, object obj, object value)
        {
            System.Reflection.FieldInfo field = type.GetField(name);
            if (field != null && (field.FieldType.IsValueType || field.FieldType == typeof(string)))
            {
                field.SetValue(obj, value);
                return;
            }
            System.Reflection.PropertyInfo property = type.GetProperty(name);
            if (property != null && (property.PropertyType.IsValueType || property.PropertyType == typeof(string)))
            {
                property.SetValue(obj, value, null);
            }
        }
    }
    
    /// <summary>
    /// Account-level data: currencies and counters filled from the player info message, plus
    /// dictionaries of heroes, equipment slots and three packs, reachable only through the Add, Get
    /// and Remove methods below.
    /// </summary>
    public class UserData : BaseObject<UserData>
    {
        public int ID;
        public string Name;
        public int Silver;
        public int Gold;
        public int FP;
        public int OnlineSecs;
        public int KillMonsterCount;
        public long RegisterTime;
        public string Head;
        public int RemainModifyNameCount;  // 剩余修改名字次数
        public int LingWu;
        public int XiuWei;
        public int GongXun;
        /// <summary>
        /// Keyed by hero InstanceID.
        /// </summary>
        private Dictionary<int, HeroData> Heros = new Dictionary<int, HeroData>();
        /// <summary>
        /// Keyed by slot position; GetEquipPos fills gaps with level-0 slots.
        /// </summary>
        private Dictionary<int, EquipPosData> EquipPosInfo = new Dictionary<int, EquipPosData>();
        /// <summary>
        /// Equipment held in the pack rather than on a hero, keyed by InstanceID.
        /// </summary>
        private Dictionary<int, EquipData> EquipPack = new Dictionary<int, EquipData>();
        private Dictionary<int, PropsData> ItemPack = new Dictionary<int, PropsData>();
        private Dictionary<int, FurnitureData> FurniturePack = new Dictionary<int, FurnitureData>();

        /// <summary>
        /// Returns the first hero the dictionary enumerates, or null when there are none; with
        /// several heroes, which one comes first is not fixed by this code.
        /// </summary>
        public HeroData defaultHero
        {
            get
            {
                HeroData hero = null;
                IEnumerator<HeroData> enumerator = Heros.Values.GetEnumerator();
                enumerator.Reset();
                if (enumerator.MoveNext())
                {
                    hero = enumerator.Current as HeroData;
                }
                return hero;
            }
        }
        /// <summary>
        /// Builds the account from the server message. Reflection copies same-named fields, Gold
        /// and GongXun come from differently named message fields, slots are rebuilt from
        /// EquipPosList, and the analytics account is set. Heroes and packs are not filled here and
        /// must be added afterwards through AddHero and the other Add methods.
        /// </summary>
        public static UserData Create(GS2CPlayerInfoMsg obj)
        {
            UserData data = new UserData();
            data.Update(obj);
            data.Gold = obj.Diamond;
            data.GongXun = obj.Contribution;
            // 装备格
            data.EquipPosInfo = new Dictionary<int, EquipPosData>();
            for (int i = 0; i < obj.EquipPosList.Count; i++)
            {
                data.AddEquipPos(EquipPosData.Create(obj.EquipPosList[i]));
            }
			IAnalytics analytic = GameMainManager.instance.Analytics;
            analytic.SetAccount(data.ID.ToString());
			analytic.SetAccountName(LocalDatasManager.Account.account);
			analytic.SetAccountType(Analytics.AccountType.REGISTERED);
            return data;
        }

        /// <summary>
        /// Live view of the dictionary values; adding or removing heroes while enumerating it
        /// throws.
        /// </summary>
        public ICollection<HeroData> HeroValues
        {
            get { return Heros.Values; }
        }

        /// <summary>
        /// Inserts or replaces by InstanceID, and ignores null. Only a new hero updates the dialog
        /// portrait with the account name. Every call recomputes the hero's attributes and reports
        /// its level and sex to analytics, so the last hero added is the one analytics holds.
        /// </summary>
        public void AddHero(HeroData hero)
        {
            if (hero == null)
            {
                return;
            }
            if (Heros.ContainsKey(hero.InstanceID))
            {
                Heros[hero.InstanceID] = hero;
            }
            else
            {
                Heros.Add(hero.InstanceID, hero);
                DialogManager.SetCharacterInfo(Name, hero.Texture);
            }
            hero.UpdateData();
            IAnalytics analytic = GameMainManager.instance.Analytics;
            analytic.SetLevel(hero.Lev);
            analytic.SetGender(hero.Sex == SexType.Man ? Analytics.Gender.MALE : Analytics.Gender.FEMALE);
        }

        public HeroData GetHero(int heroID)
        {
            HeroData value = null;
            Heros.TryGetValue(heroID, out value);
            return value;
        }

        /// <summary>
        /// Returns the removed hero, or null for an unknown ID.
        /// </summary>
        public HeroData RemoveHero(int heroID)
        {
            if (Heros.ContainsKey(heroID))
            {
                HeroData ret = Heros[heroID];
                Heros.Remove(heroID); return ret;
            }
            return null;
        }

        /// <summary>
        /// Inserts or replaces by Pos; null is ignored.
        /// </summary>
        public void AddEquipPos(EquipPosData data)
        {
            if (data == null)
            {
                return;
            }
            if (EquipPosInfo.ContainsKey(data.Pos))
            {
                EquipPosInfo[data.Pos] = data;
            }
            else
            {
                EquipPosInfo.Add(data.Pos, data);
            }
        }

        /// <summary>
        /// Never returns null: a missing position is created with Lev 0 and stored, so even a read
        /// adds an entry. EquipData.UpdateData calls this with its EquipPos even when it is 0,
        /// which stores a level-0 slot 0.
        /// </summary>
        public EquipPosData GetEquipPos(int pos)
        {
            EquipPosData value = null;
            EquipPosInfo.TryGetValue(pos, out value);
            if (value == null)
            {
                value = new EquipPosData { Pos = pos, Lev = 0 };
                AddEquipPos(value);
            }
            return value;
        }

        public EquipPosData RemoveEquipPos(int pos)
        {
            if (EquipPosInfo.ContainsKey(pos))
            {
                EquipPosData ret = EquipPosInfo[pos];
                EquipPosInfo.Remove(pos);
                return ret;
            }
            return null;
        }

        public ICollection<EquipData> EquipPackValues
        {
            get { return EquipPack.Values; }
        }
        public void ClearEquipPack()
        {
            EquipPack.Clear();
        }
        /// <summary>
        /// Inserts or replaces by InstanceID; null is ignored.
        /// </summary>
        public void AddEquip(EquipData data)
        {
            if (data == null)
            {
                return;
            }
            if (EquipPack.ContainsKey(data.InstanceID))
            {
                EquipPack[data.InstanceID] = data;
            }
            else
            {
                EquipPack.Add(data.InstanceID, data);
            }
        }

        public EquipData GetEquip(int instanceID)
        {
            EquipData value = null;
            EquipPack.TryGetValue(instanceID, out value);
            return value;
        }

        /// <summary>
        /// Returns the first match in enumeration order, or null; GetEquipCountByTypeID covers the
        /// case of several pieces sharing a type.
        /// </summary>
        public EquipData GetEquipByTypeID(int typeID)
        {
            foreach (EquipData data in EquipPack.Values)
            {
                if (data.TypeID == typeID) { return data; }
            }
            return null;
        }

        /// <summary>
        /// Counts only equipment in the pack, not pieces held by heroes.
        /// </summary>
        public int GetEquipCountByTypeID(int typeID)
        {

            int count = 0;
            foreach (EquipData data in EquipPack.Values)
            {
                if (data.TypeID == typeID)
                {
                    count++;
                }
            }
            return count;
        }

        public EquipData RemoveEquip(int instanceID)
        {
            if (EquipPack.ContainsKey(instanceID))
            {
                EquipData ret = EquipPack[instanceID];
                EquipPack.Remove(instanceID);
                return ret;
            }
            return null;
        }

        public ICollection<PropsData> ItemPackValues
        {
            get { return ItemPack.Values; }
        }

        public void ClearItemPack()
        {
            ItemPack.Clear();
        }
        public void AddItem(PropsData data)
        {
            if (data == null)
            {
                return;
            }
            if (ItemPack.ContainsKey(data.InstanceID))
            {
                ItemPack[data.InstanceID] = data;
            }
            else
            {
                ItemPack.Add(data.InstanceID, data);
            }
        }

        // 根据typeID获得物品，包括道具和卷轴
        public PropsData GetItemByTypeID(int typeID)
        {
			// Merges all stacks of one type into a new PropsData instead of returning a stored
			// one. InstanceID is taken from the first matching stack with a nonzero ID, and each
			// matching Count is added on top of the constructor's starting Count. With a start of
			// 0, stacks 11 (Count 4) and 12 (Count 6) give InstanceID 11 and Count 10. With no
			// match the new object is returned with InstanceID 0, never null. Changing the result
			// does not change the pack.
			PropsData data = new PropsData(typeID, 0);
            foreach (PropsData d in ItemPackValues)
            {
                if (d.TypeID == typeID)
                {
                    if (data.InstanceID == 0)
                    {
                        data.InstanceID = d.InstanceID;
                    }
                    data.Count += d.Count;
                }
            }
            return data;
        }

        //根据ID 获得道具
        public PropsData GetItemByID(int instanceID)
        {
            PropsData value = null;
            ItemPack.TryGetValue(instanceID, out value);
            return value;
        }

        /// <summary>
        /// Decrements the stored stack in place and drops it from the pack once Count is zero or
        /// below. The same object is returned either way, so removing 5 from a stack of 3 returns
        /// Count -2 for a stack already gone. Unknown IDs return null and change nothing.
        /// </summary>
        public PropsData RemoveItem(int id, int count)
        {
            if (ItemPack.ContainsKey(id))
            {
                PropsData ret = ItemPack[id];
                ret.Count -= count;
                if (ret.Count <= 0) { ItemPack.Remove(id); }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Searches the pack of the global user data on GameMainManager first, then each of its
        /// heroes' equipment, and returns the first hit or null; it reads that global instance
        /// rather than this object.
        /// </summary>
        public EquipData GetEquipInAll(int id)
        {
            EquipData equip = GameMainManager.instance.userData.GetEquip(id);
            if (equip == null)
            {
                foreach (HeroData hero in GameMainManager.instance.userData.HeroValues)
                {
                    equip = hero.GetEquip(id);
                    if (equip != null) { break; }
                }
            }
            return equip;
        }

        public ICollection<FurnitureData> FurniturePackValues
        {
            get { return FurniturePack.Values; }
        }

        public void ClearFurniturePack()
        {
            FurniturePack.Clear();
        }
        /// <summary>
        /// Inserts or replaces by InstanceID; null is ignored.
        /// </summary>
        public void AddFurniture(FurnitureData data)
        {
            if (data == null)
            {
                return;
            }
            if (FurniturePack.ContainsKey(data.InstanceID))
            {
                FurniturePack[data.InstanceID] = data;
            }
            else
            {
                FurniturePack.Add(data.InstanceID, data);
            }
        }

        /// <summary>
        /// First match in enumeration order, or null.
        /// </summary>
        public FurnitureData GetFurnitureByTypeID(int typeID)
        {
            foreach (FurnitureData data in FurniturePackValues)
            {
                if (data.TypeID == typeID) { return data; }
            }
            return null;
        }

        public FurnitureData GetFurnitureByID(int instanceID)
        {
            FurnitureData value = null;
            FurniturePack.TryGetValue(instanceID, out value);
            return value;
        }

        public FurnitureData RemoveFurniture(int id)
        {
            if (FurniturePack.ContainsKey(id))
            {
                FurnitureData ret = FurniturePack[id];
                FurniturePack.Remove(id);
                return ret;
            }
            return null;
        }
    }

    /// <summary>
    /// Per-hero data: identity fields from config and server, raw attribute sources, and owned
    /// equipment, pill phases, gests, pets and talents. Attribute holds the final computed stats
    /// and is replaced by UpdateData, which has to run again after any source changes.
    /// </summary>
    [Serializable]
    public class HeroData : BaseObject<HeroData>
    {
        public int InstanceID;
        public int TypeID;
        public string Name;
        public string Texture;
        public string Head;
        public int Lev;
        public SexType Sex;
        public int Exp;
        public QualityType Qua = QualityType.White;
        //基本属性
        public AttributeList Attribute = new AttributeList();
        /// <summary>
        /// Config base stats copied in Create; an input to UpdateData.
        /// </summary>
        private AttributeList baseAttribute = new AttributeList();
        /// <summary>
        /// Rebuilt by UpdateLvAddition on every UpdateData from config growth and Lev.
        /// </summary>
        private AttributeList lvAdditionAttribute = new AttributeList();
        //悉髓属性 
        public int LiDaoXiSuiCount;
        public int NeiJingXiSuiCount;
        public int GenGuXiSuiCount;
        public int ShenFaXiSuiCount;
        public AttributeList XiSuiAttribute = new AttributeList();
        public AttributeList RewardAttribute = new AttributeList();
        //装备
        private Dictionary<int, EquipData> EquipList = new Dictionary<int, EquipData>();
        //丹药
        private Dictionary<ZhaoShiTag, GestPhaseData> GestPhaseList = new Dictionary<ZhaoShiTag, GestPhaseData>();
        //功法
        private Dictionary<int, GestData> GestList = new Dictionary<int, GestData>();
        //仙宠
        private Dictionary<int, PetData> PetList = new Dictionary<int, PetData>();
        // 天赋点
        private Dictionary<int, Talent> TalentList = new Dictionary<int, Talent>();

        /// <summary>
        /// Builds a hero from config, then server data. The config define is copied first so
        /// same-named, same-typed message fields override it. TypeID, InstanceID, Sex and Qua are
        /// set explicitly because Sex and Qua arrive as numbers. An empty Texture falls back by
        /// sex. Collections are filled from the message, every config talent is instantiated, and
        /// the XiSui and reward lists get four message values each. Attribute is not computed here;
        /// UpdateData does that, for example through UserData.AddHero.
        /// </summary>
        public static HeroData Create(HeroInfoMsg obj)
        {
            HeroData data = new HeroData();
            HeroDefine tHero = GameMainManager.instance.config.GetHeroByID(obj.TypeID);
            data.Update(tHero);
            data.Update(obj);
            data.TypeID = tHero.ID;
            data.InstanceID = obj.ID;
            data.Sex = (SexType)obj.Sex;
            data.Qua = (QualityType)obj.Qua;
            if (string.IsNullOrEmpty(data.Texture))
            {
                data.Texture = data.Sex == SexType.Man ? "pic_zhujiao_nan" : "pic_zhujiao_nv";
            }
            for (int i = 0; i < obj.EquipList.Count; i++)
            {
                data.AddEquip(EquipData.Create(obj.EquipList[i]));
            }
            for (int i = 0; i < obj.GestPhaseList.Count; i++)
            {
                data.AddGestPhase(GestPhaseData.Create(obj.GestPhaseList[i]));
            }
			for (int i = 0; i < obj.GestList.Count; i++)
			{
				data.AddGest(GestData.Create(obj.GestList[i]));
			}
			for (int i = 0; i < obj.ExerciseList.Count; i++)
			{
				data.AddPet(PetData.Create(obj.ExerciseList[i]));
			}
            // 所有天赋点
            List<TalentDefine> talentsDefine = new List<TalentDefine>(GameMainManager.instance.config.Talent);
            int index = 0;
            while (talentsDefine.Count > 0)
            {
                if (index >= talentsDefine.Count)
                {
                    index = 0;
                }
                TalentDefine define = talentsDefine[index];
                if (define.Parent != 0 && !data.TalentList.ContainsKey(define.Parent))
                {
                    index++;
                    continue;
                }
                Talent talent = Talent.Create(define.ID);
                if (define.Parent != 0)
                {
                    Talent parent = data.TalentList[define.Parent];
                    talent.Parent = parent;
                }
                data.TalentList.Add(define.ID, talent);
                // Removal slides the next define into the current index, so index is left as is.
                talentsDefine.Remove(define); //移除已经完成的
            }

            // Copies each config base attribute into baseAttribute through AddValue.
            data.baseAttribute.Clear();
            AttributeList baseAttris = tHero.GetBaseAttributes();
            foreach (AttributeData attr in baseAttris.AttributeValues)
            {
                data.baseAttribute.AddValue(attr);
            }
            //悉髓属性
            data.XiSuiAttribute.AddAttribute(new AttributeData(PropTag.LiDao, ValueType.Num, obj.LiDaoXiSui));
            data.XiSuiAttribute.AddAttribute(new AttributeData(PropTag.NeiJin, ValueType.Num, obj.NeiJingXiSui));
            data.XiSuiAttribute.AddAttribute(new AttributeData(PropTag.GenGu, ValueType.Num, obj.GenGuXiSui));
            data.XiSuiAttribute.AddAttribute(new AttributeData(PropTag.ShenFa, ValueType.Num, obj.ShenFaXiSui));
            //战令属性
            data.RewardAttribute.AddAttribute(new AttributeData(PropTag.LiDao, ValueType.Num, obj.LiDao));
            data.RewardAttribute.AddAttribute(new AttributeData(PropTag.NeiJin, ValueType.Num, obj.NeiJin));
            data.RewardAttribute.AddAttribute(new AttributeData(PropTag.GenGu, ValueType.Num, obj.GenGu));
            data.RewardAttribute.AddAttribute(new AttributeData(PropTag.ShenFa, ValueType.Num, obj.ShenFa));

            return data;
        }

        /// <summary>
        /// UnityEngine.Random.Range with int bounds excludes the upper bound, so the generated
        /// InstanceID is always negative, from -20000000 to -1.
        /// </summary>
        public static HeroData Create(ActorsDefine actor)
        {
            int id = UnityEngine.Random.Range(-20000000, 0);
            return Create(id, actor);
        }

        /// <summary>
        /// Builds a hero only from an actor define, with the first configured hero's TypeID and
        /// always Man. Gests and pets are recreated with i + 1 passed in list order, and pets start
        /// with QiHai at QiHaiMax. Attribute is summed right here from gests and pets with Pos
        /// above 0 plus the actor's base attributes, with no equipment, talents or stat conversion
        /// from UpdateData.
        /// </summary>
        public static HeroData Create(int id, ActorsDefine actor)
        {
            HeroData data = new HeroData();
            data.InstanceID = id;
            data.TypeID = GameMainManager.instance.config.Hero[0].ID;
            data.Name = actor.Name;
            data.Texture = actor.Texture;
            data.Sex = SexType.Man;
            data.Lev = actor.Lv;
            List<GestData> gests = actor.GetGestList(id);
            for (int i = 0; i < gests.Count; i++)
            {
                GestData g = gests[i];
                GestData gest = GestData.Create(g.InstanceID, g.TypeID, g.GestLv, g.GestLayer, i + 1);
                data.AddGest(gest);
            }

            List<PetData> pets = actor.GetPetList(id);
            for (int i = 0; i < pets.Count; i++)
            {
                PetData p = pets[i];
                PetData pet = PetData.Create(p.InstanceID, p.TypeID, p.Lv, p.Rank, p.Layer, i + 1);
                pet.QiHai = pet.QiHaiMax;
                data.AddPet(pet);
			}
			data.Attribute.Clear();
            foreach (GestData g in data.GestList.Values)
            {
                g.UpdateData(data);
                if (g.Pos > 0)
                    data.Attribute += g.AttributeAdditions;
            }
            foreach (PetData pet in data.PetList.Values)
            {
                pet.UpdateData();
                if (pet.Pos > 0)
                    data.Attribute += pet.AttributeAdditions;
            }
            data.Attribute += actor.GetBaseAttributes();
			return data;
        }

        /// <summary>
        /// Recomputes Attribute from scratch. Level growth is refreshed, then base, level, XiSui,
        /// reward, equipment, pill-phase, placed-gest, placed-pet and talent attributes are summed,
        /// with each child refreshed before it is read. Primary stats are then converted into
        /// combat stats with the global factors, and percentage bonuses are folded into flat values
        /// last. Attribute is replaced by a new list, so references to the old one keep stale
        /// values.
        /// </summary>
        public override void UpdateData()
        {
            UpdateLvAddition();
            AttributeList realAttribute = new AttributeList();
            //等级进阶属性
            realAttribute += baseAttribute;
            realAttribute += lvAdditionAttribute;
            //悉髓属性
            realAttribute += XiSuiAttribute;
            //战令属性
            realAttribute += RewardAttribute;
            //装备属性
            foreach (EquipData equip in EquipList.Values)
            {
                // Refreshing each piece first keeps its TotalAttr in step with slot level and
                // durability.
                equip.UpdateData();
                realAttribute += equip.TotalAttr;
            }
            //丹药属性
            foreach (GestPhaseData data in GestPhaseList.Values)
            {
                data.UpdateData();
                realAttribute += data.AttributeAdditions;
            }
            //功法属性
            foreach (GestData data in GestList.Values)
            {
                // Each gest is refreshed with this hero passed in; gests with Pos 0 or less are
                // refreshed but not counted.
                data.UpdateData(this);
                if (data.Pos > 0)
                    realAttribute += data.AttributeAdditions;
            }
            //仙宠属性
            foreach (PetData data in PetList.Values)
            {
                data.UpdateData();
                if (data.Pos > 0)
                    realAttribute += data.AttributeAdditions;
            }
            //天赋属性
            foreach (Talent data in TalentList.Values)
            {
                data.UpdateData();
                realAttribute += data.AttributeAdditions;
            }

            // Each primary stat, already summed from every source, yields two combat stats: LiDao
            // gives WaiGong and WaiFang, NeiJin gives NeiGong and NeiFang, GenGu gives QiXue and
            // ZhenQi, ShenFa gives MingZhong and ShanBi. Each product is retyped and added into
            // realAttribute, so it stacks on flat values of that stat from other sources and is in
            // place before percentages apply below.
            GlobalDefine global = GameMainManager.instance.config.GlobalData;
            //基础属性
            AttributeData waigongBase = realAttribute.GetAttribute(PropTag.LiDao, ValueType.Num) * global.LiDao2WaiGongFactor;
            waigongBase.Type = PropTag.WaiGong;
            realAttribute.AddValue(waigongBase);

            AttributeData waifangBase = realAttribute.GetAttribute(PropTag.LiDao, ValueType.Num) * global.LiDao2WaiFangFactor;
            waifangBase.Type = PropTag.WaiFang;
            realAttribute.AddValue(waifangBase);

            AttributeData neigongBase = realAttribute.GetAttribute(PropTag.NeiJin, ValueType.Num) * global.NeiJin2NeiGongFactor;
            neigongBase.Type = PropTag.NeiGong;
            realAttribute.AddValue(neigongBase);

            AttributeData neifangBase = realAttribute.GetAttribute(PropTag.NeiJin, ValueType.Num) * global.NeiJin2NeiFangFactor;
            neifangBase.Type = PropTag.NeiFang;
            realAttribute.AddValue(neifangBase);

            AttributeData qixueBase = realAttribute.GetAttribute(PropTag.GenGu, ValueType.Num) * global.GenGu2QiXueFactor;
            qixueBase.Type = PropTag.QiXue;
            realAttribute.AddValue(qixueBase);

            AttributeData zhenqiBase = realAttribute.GetAttribute(PropTag.GenGu, ValueType.Num) * global.GenGu2ZhenQiFactor;
            zhenqiBase.Type = PropTag.ZhenQi;
            realAttribute.AddValue(zhenqiBase);

            AttributeData mingzhongBase = realAttribute.GetAttribute(PropTag.ShenFa, ValueType.Num) * global.ShenFa2MingZhongFactor;
            mingzhongBase.Type = PropTag.MingZhong;
            realAttribute.AddValue(mingzhongBase);

            AttributeData shanbiBase = realAttribute.GetAttribute(PropTag.ShenFa, ValueType.Num) * global.ShenFa2ShanBiFactor;
            shanbiBase.Type = PropTag.ShanBi;
            realAttribute.AddValue(shanbiBase);

            // 加上附加的基础战斗属性
            // 原来加的属性
            AttributeList oldAttri = Attribute;
            Attribute = new AttributeList();
            // Only Num and Per entries are carried over. A Num stat with a matching NumPer entry
            // is scaled by that entry in parts per ten thousand and rounded up: Value 200 with
            // NumPer 500 gives Ceil(200 × 1.05) = 210. NumPer entries themselves never reach
            // Attribute.
            foreach (AttributeData data in realAttribute.AttributeValues)
            {
                if (data.ValueType == ValueType.Num)
                {
                    if (realAttribute.Contains(data.Type, ValueType.NumPer))
                    {
                        AttributeData percAttri = realAttribute.GetAttribute(data.Type, ValueType.NumPer);
                        AttributeData valueAttri = new AttributeData() { Type = data.Type, ValueType = ValueType.Num, Value = Mathf.CeilToInt(data.Value * (1f + percAttri.Value / 10000f)) };
                        Attribute.AddValue(valueAttri);
                    }
                    else
                    {
                        Attribute.AddValue(data);
                    }
                }
                if (data.ValueType == ValueType.Per)
                {
                    Attribute.AddValue(data);
                }
            }
        }

        /// <summary>
        /// 添加进阶增加的属性
        /// </summary>
        private void UpdateLvAddition()
        {
            // Reads config by TypeID, so TypeID must be set before UpdateData runs.
            HeroDefine tHero = GameMainManager.instance.config.GetHeroByID(TypeID);
            lvAdditionAttribute.Clear();
            AttributeList incrAttris = tHero.GetIncrAttributes();
            foreach (AttributeData attr in incrAttris.AttributeValues)
            {
                // Each growth value is multiplied by Lev - 1 and divided by 10000, so a level-1
                // hero gets no growth.
                lvAdditionAttribute.AddValue(attr * (Lev - 1) / 10000);
            }
        }


        public ICollection<EquipData> EquipValues
        {
            get { return EquipList.Values; }
        }

        public void ClearEquips()
        {
            EquipList.Clear();
        }

        /// <summary>
        /// Inserts or replaces by InstanceID; null is ignored, and Attribute changes only on the
        /// next UpdateData.
        /// </summary>
        public void AddEquip(EquipData data)
        {
            if (data == null)
            {
                return;
            }
            if (EquipList.ContainsKey(data.InstanceID))
            {
                EquipList[data.InstanceID] = data;
            }
            else
            {
                EquipList.Add(data.InstanceID, data);
            }
        }

        public EquipData GetEquip(int id)
        {
            EquipData value = null;
            EquipList.TryGetValue(id, out value);
            return value;
        }

        /// <summary>
        /// Positions of 0 or less return null without searching, so pieces with EquipPos 0 are
        /// never found here; otherwise returns the first piece at that position.
        /// </summary>
        public EquipData GetEquipByPos(int pos)
        {
            if (pos > 0)
            {
                foreach (EquipData data in EquipList.Values)
                {
                    if (data.EquipPos == pos) { return data; }
                }
            }
            return null;
        }

        public EquipData RemoveEquip(int id)
        {
            if (EquipList.ContainsKey(id))
            {
                EquipData ret = EquipList[id];
                EquipList.Remove(id);
                return ret;
            }
            return null;
        }

        public ICollection<GestPhaseData> GestPhaseValues
        {
            get { return GestPhaseList.Values; }
        }

        /// <summary>
        /// Keyed by ZhaoShiTag, so there is one phase per tag and a second with the same tag
        /// replaces the first.
        /// </summary>
        public void AddGestPhase(GestPhaseData data)
        {
            if (data == null)
            {
                return;
            }
            if (GestPhaseList.ContainsKey(data.Type))
            {
                GestPhaseList[data.Type] = data;
            }
            else
            {
                GestPhaseList.Add(data.Type, data);
            }
        }

        public GestPhaseData GetGestPhase(ZhaoShiTag type)
        {
            GestPhaseData value = null;
            GestPhaseList.TryGetValue(type, out value);
            return value;
        }

        public GestPhaseData RemoveGestPhase(ZhaoShiTag type)
        {
            if (GestPhaseList.ContainsKey(type))
            {
                GestPhaseData ret = GestPhaseList[type];
                GestPhaseList.Remove(type);
                return ret;
            }
            return null;
        }

        public ICollection<GestData> GestValues
        {
            get { return GestList.Values; }
        }

        public void ClearGests()
        {
            GestList.Clear();
        }

        /// <summary>
        /// Inserts or replaces by InstanceID; null is ignored.
        /// </summary>
        public void AddGest(GestData data)
        {
            if (data == null)
            {
                return;
            }
            if (GestList.ContainsKey(data.InstanceID))
            {
                GestList[data.InstanceID] = data;
            }
            else
            {
                GestList.Add(data.InstanceID, data);
            }
        }

        public GestData GetGestByID(int instanceID)
        {
            GestData value = null;
            GestList.TryGetValue(instanceID, out value);
            return value;
        }

        /// <summary>
        /// Same rule as GetEquipByPos: positions of 0 or less return null.
        /// </summary>
        public GestData GetGestByPos(int pos)
        {
            if (pos > 0)
            {
                foreach (GestData data in GestList.Values)
                {
                    if (data.Pos == pos) { return data; }
                }
            }
            return null;
        }

        /// <summary>
        /// First gest of that type in enumeration order, or null.
        /// </summary>
        public GestData GetGestByTypeID(int typeID)
        {
            foreach (GestData data in GestList.Values)
            {
                if (data.TypeID == typeID) { return data; }
            }
            return null;
        }

        public GestData RemoveGest(int instanceID)
        {
			if (GestList.ContainsKey(instanceID))
			{
                GestData ret = GestList[instanceID];
                GestList.Remove(instanceID); return ret;
			}
			return null;
        }

        public ICollection<PetData> PetValues
        {
            get { return PetList.Values; }
        }

        public void ClearPet()
        {
            PetList.Clear();
        }
        /// <summary>
        /// Inserts or replaces by InstanceID; null is ignored.
        /// </summary>
        public void AddPet(PetData data)
        {
            if (data == null)
            {
                return;
            }
            if (PetList.ContainsKey(data.InstanceID))
            {
                PetList[data.InstanceID] = data;
            }
            else
            {
                PetList.Add(data.InstanceID, data);
            }
        }

        public PetData GetPetByID(int instanceID)
        {
            PetData value = null;
            PetList.TryGetValue(instanceID, out value);
            return value;
        }

        /// <summary>
        /// Positions of 0 or less return null; otherwise the first pet at that position.
        /// </summary>
        public PetData GetPetByPos(int pos)
        {
            if (pos > 0)
            {
                foreach (PetData data in PetList.Values)
                {
                    if (data.Pos == pos) { return data; }
                }
            }
            return null;
        }

        public PetData GetPetByTypeID(int typeID)
        {
            foreach (PetData data in PetList.Values)
            {
                if (data.TypeID == typeID) { return data; }
            }
            return null;
        }

        public PetData RemovePet(int instanceID)
        {
			if (PetList.ContainsKey(instanceID))
			{
                PetData ret = PetList[instanceID];
                PetList.Remove(instanceID); return ret;
			}
			return null;
        }

        public ICollection<Talent> TalentValues
        {
            get { return TalentList.Values; }
        }

        /// <summary>
        /// After Create from a message, every config talent is present; unknown IDs return null.
        /// </summary>
        public Talent GetTalent(int id)
        {
            Talent value = null;
            TalentList.TryGetValue(id, out value);
            return value;
        }
    }

    /// <summary>
    /// One piece of equipment: config fields copied from its define, server instance state, random
    /// attribute rolls keyed by position, and TotalAttr computed by UpdateData. It also supplies
    /// the icon, frame, name and level text for item cells.
    /// </summary>
    [Serializable]
    public class EquipData : BaseObject<EquipData>, IItemCellData
    {
        public int InstanceID;
        public int TypeID;
        public int EquipPos;
        public int StageLev;
        public int MaxStageLev;		//最大升阶等级
        public int MaxRandomAttr;	//最大随机属性数量
        public EquipType Type;
        public int Dura;
        public int NeedLev;
        public SexType NeedSex;
        public int NeedMartial;//需要武功境界
        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Icon = string.Empty;
        public QualityType Qua = QualityType.White;
        public AttributeList TotalAttr = new AttributeList(); //该物品拥有的属性
        private AttributeList baseAttr = new AttributeList();//基本属性
        private AttributeList AdditionAttr = new AttributeList();//等级强化属性
        /// <summary>
        /// Random attributes keyed by AttrPos.
        /// </summary>
        private Dictionary<int, EquipRandomAttrData> AttrList = new Dictionary<int, EquipRandomAttrData>();

        public EquipData()
        {
        }

        /// <summary>
        /// Fills defaults from the config define for typeID; an unknown type leaves every field at
        /// its default. MaxStageLev and MaxRandomAttr are the sizes of the define's stage list and
        /// random attribute list.
        /// </summary>
        public EquipData(int typeID)
        {
            EquipDefine define = GameMainManager.instance.config.GetEquipByID(typeID);
            if (define != null)
            {
                Update(define);
                TypeID = typeID;
                Type = (EquipType)define.EquipType;
                NeedSex = (SexType)define.NeedSex;
                Qua = (QualityType)define.Qua;
                List<AttributeList> stage = define.GetStageAttributesList();
                MaxStageLev = stage.Count;
                List<AttributeData> random = define.GetRandomAttribute();
                MaxRandomAttr = random.Count;
                baseAttr.Clear();
                AttributeList baseAttris = define.GetBaseAttributes();
                foreach (AttributeData attr in baseAttris.AttributeValues)
                {
                    baseAttr.AddValue(attr);
                }
            }
        }

        /// <summary>
        /// Starts from the config constructor so that same-named message fields override config
        /// values. It then sets ID, type and quality explicitly, adds the rolled attributes and
        /// computes TotalAttr once. Because UpdateData reads slot levels from the global user data,
        /// that object must exist before this runs.
        /// </summary>
        public static EquipData Create(EquipInfoMsg obj)
        {
            EquipData data = new EquipData(obj.TypeID);
            data.Update(obj);
            data.InstanceID = obj.ID;
            data.TypeID = obj.TypeID;
            data.Qua = (QualityType)obj.Qua;
            for (int i = 0; i < obj.AttrList.Count; i++)
            {
                data.AddRandomAttr(EquipRandomAttrData.Create(obj.AttrList[i]));
            }

            data.UpdateData();
            return data;
        }

        public string SpriteAtlasName
        {
            get { return "Icon_Equips"; }
        }

        public string SpriteName
        {
            get { return Icon; }
        }

        public string FrameName
        {
            get { return ConfigTools.GetQuaCellFrame(Qua); }
        }

        public float IconScale
        {
            get { return 0.8f; }
        }

        /// <summary>
        /// Shows the level of the slot this piece sits in, such as +3 for a level-3 slot, and
        /// nothing for pieces with EquipPos 0 or less.
        /// </summary>
        public string Text
        {
            get
            {
                if (EquipPos > 0)
                {
                    int lv = GameMainManager.instance.userData.GetEquipPos(EquipPos).Lev;
                    return "+" + lv.ToString();
                }
                return string.Empty;
            }
        }

        string IItemCellData.Desc
        {
            get { return Desc; }
        }

        string IItemCellData.Name
        {
            // Wraps the name in rich text coloured by quality.
            get { return RichTextUtil.AddColor(Name, RichTextUtil.GetQuaColor(Qua)); }
        }

        /// <summary>
        /// Rebuilds TotalAttr from the first StageLev stage bonuses, each growth attribute
        /// multiplied by the level of the slot at EquipPos, and the base and random attributes. For
        /// example, growth Value 5 in a level-4 slot adds 20. With Dura 0 or less TotalAttr stays
        /// empty, so the piece adds nothing to its hero. With positive Dura TotalAttr is reassigned
        /// to a new list, so earlier references to it are not updated.
        /// </summary>
        public override void UpdateData()
        {
            AdditionAttr.Clear();
            // GetEquipPos creates a level-0 slot when none exists, including slot 0 for pieces not
            // in a slot.
            int equipPosLev = GameMainManager.instance.userData.GetEquipPos(EquipPos).Lev;
            EquipDefine define = GameMainManager.instance.config.GetEquipByID(TypeID);

            List<AttributeList> stage = define.GetStageAttributesList();
            // Stages past the define's stage count are skipped by the inner check, so a StageLev
            // above MaxStageLev adds nothing extra.
            for (int i = 0; i < StageLev; i++)
            {
                if(i < stage.Count)
                {
                    AdditionAttr += stage[i];
                }
            }

            AttributeList incrAttris = define.GetIncrAttributes();
            foreach (AttributeData attr in incrAttris.AttributeValues)
            {
                AdditionAttr.AddValue(new AttributeData(attr.Type, attr.ValueType, equipPosLev * attr.Value));
            }

            TotalAttr.Clear();
			if (Dura > 0)
			{
				TotalAttr = baseAttr + AdditionAttr;
				foreach (EquipRandomAttrData random in RandomAttrValues)
				{
					TotalAttr.AddValue(random.Attribute);
				}
			}
        }
        public ICollection<EquipRandomAttrData> RandomAttrValues
        {
            get { return AttrList.Values; }
        }

        /// <summary>
        /// Inserts or replaces by AttrPos; null is ignored, and TotalAttr changes only on the next
        /// UpdateData.
        /// </summary>
        public void AddRandomAttr(EquipRandomAttrData data)
        {
            if (data == null)
            {
                return;
            }
            if (AttrList.ContainsKey(data.AttrPos))
            {
                AttrList[data.AttrPos] = data;
            }
            else
            {
                AttrList.Add(data.AttrPos, data);
            }
        }

        public EquipRandomAttrData GetRandomAttr(int pos)
        {
            EquipRandomAttrData value = null;
            AttrList.TryGetValue(pos, out value);
            return value;
        }

        public EquipRandomAttrData RemoveRandomAttr(int pos)
        {
            if (AttrList.ContainsKey(pos))
            {
                EquipRandomAttrData ret = AttrList[pos];
                AttrList.Remove(pos); return ret;
            }
            return null;
        }
    }
}
