using SRInputPerformanceLib;
using UnityEngine;

namespace SRInputInteractiveLib
{
    public interface ISRScaleComponent : ISRPerformance
    {
        /// <summary>
        /// Speed-up factor applied to scaling; SetScaleSpeed sets the base rate.
        /// </summary>
        float ScaleAcceleratedSpeed { set; get; }

        /// <summary>
        /// 使 scale 值限制在设定的范围之内
        /// </summary>
        Vector3 LimitScaleValue(Vector3 scale);
        /// <summary>
        /// 设置缩放比范围
        /// </summary>
        /// <param name="min">最小缩放比</param>
        /// <param name="max">最大缩放比</param>
        void SetScaleRange(Vector3 min, Vector3 max);

        /// <summary>
        /// 设置缩放系数
        /// </summary>
        void SetScaleSpeed(float speed);
    }
}
