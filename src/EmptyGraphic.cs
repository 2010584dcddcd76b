/*
 * Provides a UI Graphic with an empty mesh and no-op dirty hooks, so material or vertex changes
 * queue no rebuild.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 空的用于做检测的点击事件 
/// 由于此组件不需要修改任何图形因此无论是修改材质 顶点 还是数据原始数据重绘都不会触发组件UI重绘花费性能
/// 故可以当作常带点击事件组件使用
/// </summary>
[AddComponentMenu("UI/EmptyGraphic")]
public class EmptyGraphic : Graphic
{
    public override void SetMaterialDirty()
    {
        return;//不解析渲染材质
    }
    public override void SetVerticesDirty()
    {
        return;//不响应顶点
    }
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // Clearing leaves zero vertices, so nothing is ever drawn.
        vh.Clear();
    }
}
