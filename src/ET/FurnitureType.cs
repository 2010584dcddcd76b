/*
 * Furniture kinds, numbered 1 to 4.
 */
namespace ET
{
    public enum FurnitureType
    {
        Bed = 1,
        Table = 2,
        Furnishings = 3,
        Chair = 4,
    }
}
