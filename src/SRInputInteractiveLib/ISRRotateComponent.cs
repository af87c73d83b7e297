using UnityEngine;
using SRInputEventSystemLib;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Rotation settings for a draggable object.
    /// </summary>
    public interface ISRRotateComponent : ISRPerformance
    {
        /// <summary>
        /// 添加旋转角度偏移
        /// </summary>
        void SetRotateOffset(float angle);

        /// <summary>
        /// 设置旋转模式
        /// </summary>
        void SetRotateMode(RotateMode mode);

        /// <summary>
        /// 绑定旋转目标（旋转的刀片）
        /// </summary>
        void SetRotateObject(GameObject rotateGo);

        /// <summary>
        /// 锁定旋转到XY平面
        /// </summary>
        void SetPlaneRotateEnable();

        /// <summary>
        /// 限制旋转角度
        /// </summary>
        /// <param name="type">TYPE</param>
        /// <param name="min">最小旋转角度</param>
        /// <param name="max">最大旋转角度</param>
        void SetAngleRange(RotateType type, float min, float max);

        /// <summary>
        /// Chooses the plane of rotation; RotateType.None is one of the allowed values.
        /// </summary>
        void SetRotateAxies(RotateType type);
    }
}
