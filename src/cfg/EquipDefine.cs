/*
 * Holds one equipment row's plain values and turns them, on first request, into attribute
 * collections. These are fixed base stats, per-stat intensity values, up to five parsed extra
 * attributes, and a per-stage list built from four comma-separated strings. Each getter builds its
 * result once, stores it in a private field and returns that same instance afterward. Edits to the
 * public fields after a getter's first call are therefore not reflected, and every caller shares
 * the one mutable collection.
 */
namespace cfg
{
	using Game.Data;
	using System.Collections.Generic;
	using Google.Protobuf;
    using Table;
    using tabtoy;

	[System.Serializable]
	public class EquipDefine
	{
		#region Members
	    /// <summary>
	    /// Caches where null means not yet built. Each is filled by its getter on the first call
	    /// and is never cleared or rebuilt by this class.
	    /// </summary>
	    private Game.Data.AttributeList baseAttribute;
	    private Game.Data.AttributeList incrAttribute;
	    private List<Game.Data.AttributeData> randomAttribute;
	    private List<Game.Data.AttributeList> stageAttributesList;

		public int ID;
		public string Name = string.Empty;
		public string Desc = string.Empty;
		public string Icon = string.Empty;
		public int EquipType;
		public int Qua;
		public int Dura;
		public int NeedLev;
		public int NeedSex;
		public int NeedMartial;
		public int LiDao;
		/// <summary>
		/// LiDaoStage and the three other Stage strings hold comma-separated integers, one per
		/// stage, parsed by GetStageAttributesList with int.Parse.
		/// </summary>
		public string LiDaoStage = string.Empty;
		public int NeiJin;
		public string NeiJinStage = string.Empty;
		public int GenGu;
		public string GenGuStage = string.Empty;
		public int ShenFa;
		public string ShenFaStage = string.Empty;
		public int QiXue;
		public int QiXueIntensity;
		public int ZhenQi;
		public int ZhenQiIntensity;
		public int WaiGong;
		public int WaiGongIntensity;
		public int WaiFang;
		public int WaiFangIntensity;
		public int NeiGong;
		public int NeiGongIntensity;
		public int NeiFang;
		public int NeiFangIntensity;
		public int MingZhong;
		public int MingZhongIntensity;
		public int ShanBi;
		public int ShanBiIntensity;
		public int BaoJi;
		public int BaoJiIntensity;
		public int KangBao;
		public int KangBaoIntensity;
		/// <summary>
		/// Each non-empty RandAttrValue string is passed to ConfigTools.ResolutionAttribute. How
		/// many are non-empty, from zero to five, sets the length of GetRandomAttribute's list.
		/// </summary>
		public string RandAttrValue_1 = string.Empty;
		public string RandAttrValue_2 = string.Empty;
		public string RandAttrValue_3 = string.Empty;
		public string RandAttrValue_4 = string.Empty;
		public string RandAttrValue_5 = string.Empty;
		#endregion
		/// <summary>
		/// Adds 14 entries in a fixed order, including stats whose value is zero, so the list's
		/// length never depends on the data. Qua, Dura and the Need requirement fields are not part
		/// of it.
		/// </summary>
		public Game.Data.AttributeList GetBaseAttributes()
	    {
	        if(baseAttribute == null)
	        {
	            baseAttribute = new Game.Data.AttributeList();
	            
	            baseAttribute.AddAttribute(new AttributeData(PropTag.LiDao, ValueType.Num, LiDao));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.NeiJin, ValueType.Num, NeiJin));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.GenGu, ValueType.Num, GenGu));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.ShenFa, ValueType.Num, ShenFa));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.QiXue, ValueType.Num, QiXue));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.ZhenQi, ValueType.Num, ZhenQi));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.WaiGong, ValueType.Num, WaiGong));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.WaiFang, ValueType.Num, WaiFang));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.NeiGong, ValueType.Num, NeiGong));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.NeiFang, ValueType.Num, NeiFang));
	            
	            baseAttribute.AddAttribute(new AttributeData(PropTag.MingZhong, ValueType.Num, MingZhong));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.ShanBi, ValueType.Num, ShanBi));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.BaoJi, ValueType.Num, BaoJi));
	            baseAttribute.AddAttribute(new AttributeData(PropTag.KangBao, ValueType.Num, KangBao));
	        }
	        return baseAttribute;
	    }

	    /// <summary>
	    /// Only ten stats carry intensities. LiDao, NeiJin, GenGu and ShenFa are absent from this
	    /// list rather than present with zero.
	    /// </summary>
	    public Game.Data.AttributeList GetIncrAttributes()
	    {
            if(incrAttribute == null)
            {
                incrAttribute = new Game.Data.AttributeList();

                incrAttribute.AddAttribute(new AttributeData(PropTag.QiXue, ValueType.Num, QiXueIntensity));
                incrAttribute.AddAttribute(new AttributeData(PropTag.ZhenQi, ValueType.Num, ZhenQiIntensity));
                incrAttribute.AddAttribute(new AttributeData(PropTag.WaiGong, ValueType.Num, WaiGongIntensity));
                incrAttribute.AddAttribute(new AttributeData(PropTag.WaiFang, ValueType.Num, WaiFangIntensity));
                incrAttribute.AddAttribute(new AttributeData(PropTag.NeiGong, ValueType.Num, NeiGongIntensity));
                incrAttribute.AddAttribute(new AttributeData(PropTag.NeiFang, ValueType.Num, NeiFangIntensity));

                incrAttribute.AddAttribute(new AttributeData(PropTag.MingZhong, ValueType.Num, MingZhongIntensity));
                incrAttribute.AddAttribute(new AttributeData(PropTag.ShanBi, ValueType.Num, ShanBiIntensity));
                incrAttribute.AddAttribute(new AttributeData(PropTag.BaoJi, ValueType.Num, BaoJiIntensity));
                incrAttribute.AddAttribute(new AttributeData(PropTag.KangBao, ValueType.Num, KangBaoIntensity));
            }
            
            return incrAttribute;
	    }

	    /// <summary>
	    /// Empty or null strings are skipped without keeping their slot. With only RandAttrValue_1
	    /// and RandAttrValue_3 set, the list has two entries, at indexes 0 and 1.
	    /// </summary>
	    public List<Game.Data.AttributeData> GetRandomAttribute()
	    {
	        if (randomAttribute == null)
	        {
	            randomAttribute = new List<AttributeData>();

                if (!string.IsNullOrEmpty(RandAttrValue_1))
                {
                    randomAttribute.Add(ConfigTools.ResolutionAttribute(RandAttrValue_1));
                }
                if (!string.IsNullOrEmpty(RandAttrValue_2))
                {
                    randomAttribute.Add(ConfigTools.ResolutionAttribute(RandAttrValue_2));
                }
                if (!string.IsNullOrEmpty(RandAttrValue_3))
                {
                    randomAttribute.Add(ConfigTools.ResolutionAttribute(RandAttrValue_3));
                }
                if (!string.IsNullOrEmpty(RandAttrValue_4))
                {
                    randomAttribute.Add(ConfigTools.ResolutionAttribute(RandAttrValue_4));
                }
                if (!string.IsNullOrEmpty(RandAttrValue_5))
                {
                    randomAttribute.Add(ConfigTools.ResolutionAttribute(RandAttrValue_5));
                }
            }

            return randomAttribute;
	    }

	    /// <summary>
	    /// Stage i takes the i-th number from each stat's string, and shorter strings add nothing
	    /// to later stages. With LiDaoStage "5,10,15" and NeiJinStage "3", count is 3: stage 0 has
	    /// LiDao 5 and NeiJin 3, while stages 1 and 2 hold only LiDao 10 and 15.
	    /// </summary>
	    public List<Game.Data.AttributeList> GetStageAttributesList()
	    {
	        if (stageAttributesList == null)
	        {
                stageAttributesList = new List<AttributeList>();

                // RemoveEmptyEntries makes an empty string yield no stages and drops doubled or
                // trailing commas, so "5,,10" gives two stages, 5 and 10.
                string[] lidaostages = LiDaoStage.Split(new char[]{','},System.StringSplitOptions.RemoveEmptyEntries);
                string[] neijinStages = NeiJinStage.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                string[] genguStages = GenGuStage.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                string[] shenfaStages = ShenFaStage.Split(new char[] { ',', }, System.StringSplitOptions.RemoveEmptyEntries);

                // When all four strings are empty, count is 0 and the cached result is an empty
                // list, not null.
                int count = UnityEngine.Mathf.Max(new int[] { lidaostages.Length, neijinStages.Length, genguStages.Length, shenfaStages.Length }) ;

                for (int i = 0; i < count; i++)
                {
                    AttributeList attributes = new AttributeList();

                    if(i < lidaostages.Length)
                    {
                        // int.Parse throws FormatException on a non-numeric entry. The list was
                        // already stored in the field before the loop, so a later call returns
                        // whatever stages were added before the throw and does not parse again.
                        attributes.AddAttribute(new AttributeData(PropTag.LiDao, ValueType.Num, int.Parse(lidaostages[i])));
                    }
                    if (i < neijinStages.Length)
                    {
                        attributes.AddAttribute(new AttributeData(PropTag.NeiJin, ValueType.Num, int.Parse(neijinStages[i])));
                    }
                    if (i < genguStages.Length)
                    {
                        attributes.AddAttribute(new AttributeData(PropTag.GenGu, ValueType.Num, int.Parse(genguStages[i])));
                    }
                    if (i < shenfaStages.Length)
                    {
                        attributes.AddAttribute(new AttributeData(PropTag.ShenFa, ValueType.Num, int.Parse(shenfaStages[i])));
                    }

                    stageAttributesList.Add(attributes);
                }
            }
	        return stageAttributesList;
	    }
    }
}
