namespace Language.Lang
{
    // 道具类型 (DropItemDefine.ItemCategroy), numbered as GoodsType
    public enum ItemCategoryTag
    {
        Props = 1,
        Equipment = 2,
    }
}
