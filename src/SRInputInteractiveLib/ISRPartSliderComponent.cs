using SRInputPerformanceLib;
using SRInputEventSystemLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Lets an object slide along one axis within a set range.
    /// </summary>
    public interface ISRPartSliderComponent : ISRPerformance
    {
        /// <summary>
        /// 设置部分平移交互，使得自身可以在某个轴上平移范围
        /// </summary>
        /// <param name="axisIndex">轴方向</param>
        /// <param name="min">最小平移</param>
        /// <param name="max">最大平移</param>
        void SetPartSliderRange(SliderType axisIndex, float min, float max);
    }
}
