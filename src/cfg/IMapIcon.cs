using UnityEngine;

namespace cfg
{
    // 地图上显示的图标 (scenes, instance zones, resource points, move points, maps)
    public interface IMapIcon
    {
        string GetInstanceID();
        int GetMapID();
        string GetName();
        string GetIcon();
        Vector2 GetPos();
        ConditionDefine GetVisibleCond();
    }
}
