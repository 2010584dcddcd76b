/*
 * Builds one NPC shop entry from its NpcShopDefine, casting the numeric config codes to the
 * category, goods and currency enums.
 */
using cfg;

namespace Game.Data
{
    public class ShopGoods
    {
        public int ID;
        public int NpcID;

        public ShopCategory Category;

        public GoodsType GoodsType;
        public int ItemID;
        public int ItemNum;

        public int FavorLimit;
        public CurrencyType Currency;
        public int Price;
        public int Count = -1;

        public ShopGoods(NpcShopDefine define)
        {
            ID = define.ID;
            Category = (ShopCategory) define.Category;
            NpcID = define.NpcID;
            GoodsType = (GoodsType) define.ItemType;
            ItemID = define.ItemID;
            ItemNum = define.Count;
            FavorLimit = define.FavorLv;
            Currency = (CurrencyType) define.PriceType;
            Price = define.Price;
            // A config limit of zero or less is stored as -1, the same value as the field default;
            // for example, CountLimit 0 gives -1 and CountLimit 5 gives 5.
            Count = define.CountLimit<=0?-1:define.CountLimit;
        }
    }
}
