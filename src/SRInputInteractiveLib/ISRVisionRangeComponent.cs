using SRInputPerformanceLib;
using UnityEngine;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Tracks whether an object falls within a vision range made up of its renderers or district
    /// bounds.
    /// </summary>
    public interface ISRVisionRangeComponent : ISRPerformance
    {
        /// <summary>
        /// 设置可视范围为对象为中心的多大范围
        /// </summary>
        /// <param name="dis">相对中心的距离</param>
        void SetVisionRangeDistance(float dis);
        /// <summary>
        /// 删除可视范围容器中对象的渲染器,通常为该对象所有子对象
        /// </summary>
        /// <param name="renderer">渲染器</param>
        bool RemoveRenderer(Renderer renderer);
        /// <summary>
        /// 添加可视范围容器中对象的渲染器,通常为该对象所有子对象
        /// </summary>
        /// <param name="renderer">渲染器</param>
        void AddRenderer(Renderer renderer);
        /// <summary>
        /// 设置是否允许多次触发回调或者触发一次回调
        /// </summary>
        void SetCallBackOnceMore(bool able);
        /// <summary>
        /// 设置是否具备可视性
        /// </summary>
        void Enable(bool enable);
        /// <summary>
        /// 添加区域包围盒
        /// </summary>
        void AddDistrictBound(GameObject obj, Bounds bound);
        /// <summary>
        /// 有区域包围盒以后，Bounds计算就不会考虑这个对象了，可以用于删除关联对象的子对象的信息
        /// </summary>
        void RemoveDistrictBound(GameObject obj);
    }
}
