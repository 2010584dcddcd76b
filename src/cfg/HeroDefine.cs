/*
 * Holds a hero row's starting stat values and per-stat increments, and exposes them as two lazily
 * built attribute lists. The two lists add the fourteen stats they share in the same order. Each
 * getter builds its list on the first call, keeps it in a private field and returns that same
 * instance afterward, so later edits to the public fields are not picked up.
 */
namespace cfg
{
	using Game.Data;
	using Google.Protobuf;
	using Table;
	using tabtoy;
	
	[System.Serializable]
	public class HeroDefine
	{
		#region Members
        private Game.Data.AttributeList baseAttribute;
        private Game.Data.AttributeList incrAttribute;

        /// <summary>
        /// ID is not read by either getter.
        /// </summary>
        public int ID;
		public int LiDao;
		public int LiDaoIncr;
		public int NeiJin;
		public int NeiJinIncr;
		public int GenGu;
		public int GenGuIncr;
		public int ShenFa;
		public int ShenFaIncr;
		public int QiXue;
		public int QiXueIncr;
		public int ZhenQi;
		public int ZhenQiIncr;
		public int WaiGong;
		public int WaiGongIncr;
		public int NeiGong;
		public int NeiGongIncr;
		public int WaiFang;
		public int WaiFangIncr;
		public int NeiFang;
		public int NeiFangIncr;
		public int MingZhong;
		public int MingZhongIncr;
		public int ShanBi;
		public int ShanBiIncr;
		public int BaoJi;
		public int BaoJiIncr;
		public int KangBao;
		public int KangBaoIncr;
		/// <summary>
		/// BaoShang, RenXing, GeDang, HuaJin and ZhaoJia have no Incr counterpart, so they appear
		/// only in the base list.
		/// </summary>
		public int BaoShang;
		public int RenXing;
		public int GeDang;
		public int HuaJin;
		public int ZhaoJia;
		#endregion

		/// <summary>
		/// Adds 19 entries, zero values included. The fourteen stats also found in the increment
		/// list come first, in the same order LiDao through KangBao, followed by the five base-only
		/// stats. The first fourteen also match the order of EquipDefine's base list.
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
                baseAttribute.AddAttribute(new AttributeData(PropTag.BaoShang, ValueType.Num, BaoShang));

                baseAttribute.AddAttribute(new AttributeData(PropTag.RenXing, ValueType.Num, RenXing));
                baseAttribute.AddAttribute(new AttributeData(PropTag.GeDang, ValueType.Num, GeDang));
                baseAttribute.AddAttribute(new AttributeData(PropTag.HuaJin, ValueType.Num, HuaJin));
                baseAttribute.AddAttribute(new AttributeData(PropTag.ZhaoJia, ValueType.Num, ZhaoJia));

            }
            return baseAttribute;
        }

        /// <summary>
        /// Unlike EquipDefine's intensity list, this one also covers LiDao, NeiJin, GenGu and
        /// ShenFa, giving 14 entries. A new stat needs both an Incr field and a line here to appear
        /// in it.
        /// </summary>
        public Game.Data.AttributeList GetIncrAttributes()
        {
            if (incrAttribute == null)
            {
                incrAttribute = new Game.Data.AttributeList();

                incrAttribute.AddAttribute(new AttributeData(PropTag.LiDao, ValueType.Num, LiDaoIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.NeiJin, ValueType.Num, NeiJinIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.GenGu, ValueType.Num, GenGuIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.ShenFa, ValueType.Num, ShenFaIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.QiXue, ValueType.Num, QiXueIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.ZhenQi, ValueType.Num, ZhenQiIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.WaiGong, ValueType.Num, WaiGongIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.WaiFang, ValueType.Num, WaiFangIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.NeiGong, ValueType.Num, NeiGongIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.NeiFang, ValueType.Num, NeiFangIncr));

                incrAttribute.AddAttribute(new AttributeData(PropTag.MingZhong, ValueType.Num, MingZhongIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.ShanBi, ValueType.Num, ShanBiIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.BaoJi, ValueType.Num, BaoJiIncr));
                incrAttribute.AddAttribute(new AttributeData(PropTag.KangBao, ValueType.Num, KangBaoIncr));

            }
            // Returns the cached instance, so anything a caller adds to it is seen by every later
            // call.
            return incrAttribute;
        }
    }
}
