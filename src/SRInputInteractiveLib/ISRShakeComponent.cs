using UnityEngine;
using SRInputEventSystemLib;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Shakes a target object to give a dizzy effect.
    /// </summary>
    public interface ISRShakeComponent : ISRPerformance
    {
        /// <summary>
        /// 设置眩晕效果晃动角度（弧度）
        /// </summary>
        /// <param name="angleLimit">角度</param>
        void SetAngleLimit(float angleLimit);

        /// <summary>
        /// 设置眩晕控制的目标对象
        /// </summary>
        /// <param name="rotateGo">目标对象</param>
        void SetShakeObject(GameObject rotateGo);
    }
}
