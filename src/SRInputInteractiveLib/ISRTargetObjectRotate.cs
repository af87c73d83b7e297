/*
 * Declares rotation settings for an object that rotates from its motion speed. Each of X, Y and Z
 * has an enable flag and a RotateSpaceMode. There is also a speed-to-angle ratio and an optional
 * lock around the Normal.
 */
using SRInputPerformanceLib;
using SRInputEventSystemLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 提供运动轨迹计算速度的对象绕自转轴的旋转
    /// </summary>
    public interface ISRTargetObjectRotate : ISRPerformance
    {
        bool EnableRotateX { get; set; }
        bool EnableRotateY { get; set; }
        bool EnableRotateZ { get; set; }
        /// <summary>
        /// 设置角度转换比，默认为1.0f
        /// </summary>
        /// <param name="ratio">当前时间段物体运动速度与最大速度的比值</param>
        void SetConversionRatio(float ratio);
        /// <summary>
        /// 物体是否锁定转动角度，锁定，表示转动角度在参照Normal上下一定范围时，不会发生摆动
        /// </summary>
        bool IsLockRotateAxis { get; set; }
        /// <summary>
        /// Normal与水平方向最大摆动角度差
        /// </summary>
        float LockRotateAxisAngleRange { get; set; }
        /// <summary>
        /// Each axis has its own space mode, one of Screen, World or Local as listed in
        /// RotateSpaceMode.
        /// </summary>
        RotateSpaceMode RotateSpaceModeX { get; set; }
        RotateSpaceMode RotateSpaceModeY { get; set; }
        RotateSpaceMode RotateSpaceModeZ { get; set; }


    }
}
