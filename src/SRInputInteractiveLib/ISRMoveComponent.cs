/*
 * Declares the settings of a move performance. Beyond the shared ISRPerformance members, it picks
 * a motor and speed calculators by type parameter and sets bounds, a move plane, climbing rules,
 * limit areas and a prison box. As an interface it keeps no state and sets no call order; each
 * member stands alone.
 */
using UnityEngine;
using SRInputEventSystemLib;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Extends ISRPerformance, so every move component also has the shared ignore-object, callback
    /// and device settings.
    /// </summary>
    public interface ISRMoveComponent : ISRPerformance
    {
        /// <summary>
        /// 设置是否保持偏移量
        /// true：被选中物体与选中物体依然保持抓取的时候的位置偏移量
        /// false：被选中物体直接移动到选中物体的位置，原始位置的偏移量丢失
        /// </summary>
        void SetIsKeepOriginalOffset(bool pBool);

        /// <summary>
        /// 设置当前指定运动约束
        /// </summary>
        /// <typeparam name="T">运动约束类型</typeparam>
        void SetMotor<T>() where T : IMotor;

        /// <summary>
        /// 添加运动速度计算工具
        /// </summary>
        void AddMotorSpeedCalculator<T>() where T : IMotorSpeedCalculator;

        /// <summary>
        /// 清楚运动速度计算工具
        /// </summary>
        void RemoveMotorSpeedCalculator<T>() where T : IMotorSpeedCalculator;

        /// <summary>
        /// Looks a calculator up by type, using the same type parameter that
        /// AddMotorSpeedCalculator and RemoveMotorSpeedCalculator take.
        /// </summary>
        T GetMotorSpeedCalculator<T>() where T : IMotorSpeedCalculator;

        /// <summary>
        /// 清楚运动速度计算工具
        /// </summary>
        void ClearMotorSpeedCalculator();

        /// <summary>
        /// 设置物体移动的边界,以物体的中心设置 中心点坐标
        /// </summary>
        void SetBounds(Vector3 center, Vector3 size);

        /// <summary>
        /// 设置物体移动的平面
        /// </summary>
        void SetMovePlane(PlaneType type, Vector3 point);

        /// <summary>
        /// 设置物体移动的平面
        /// </summary>
        void SetMovePlane(Vector3 normal, Vector3 point);

        /// <summary>
        /// 设置物体是否可攀附区域
        /// </summary>
        void SetClimbEnable(bool enable);

        /// <summary>
        /// Takes a PlaneType and a 2D min/max pair, and returns an int of the same kind that
        /// RemoveLimitArea takes as its area id.
        /// </summary>
        int AddLimitArea(PlaneType type, Vector2 min, Vector2 max);

        void RemoveLimitArea(int areaId);

        void ClearLimitArea();

        void RefreshLimitArea();

        /// <summary>
        /// 添加activeIgnoreObject不能攀附
        /// </summary>
        void AddClimbIgnoreObject(ISREventObject interactiveObject);

        /// <summary>
        /// 移除activeIgnoreObject，使activeIgnoreObject能够攀附
        /// </summary>
        void RemoveClimbIgnoreObject(ISREventObject interactiveObject);

        /// <summary>
        /// Empties the whole climb-ignore list, where RemoveClimbIgnoreObject removes one object.
        /// </summary>
        void ClearClimbIgnoreList();

        /// <summary>
        /// Has the same signature as ISRSpeedTrajectory.SetTimeLengthToGetSpeed, whose comment
        /// gives the time span in seconds.
        /// </summary>
        void SetTimeLengthToGetSpeed(float length);

        void EnableTimespeed(bool enable);

        /// <summary>
        /// 物体移动控制
        /// </summary>
        void SetBreakMove(bool status);

        /// <summary>
        /// A prison limit is a Bounds plus separate center and angle vectors; IsPrisonLock gets and
        /// sets whether the object is held by it.
        /// </summary>
        void SetPrisonLimit(Bounds bounds, Vector3 center, Vector3 angle);

        /// <summary>
        /// Counterpart of SetPrisonLimit.
        /// </summary>
        void ClearPrisonLimit();

        /// <summary>
        /// 物体当前是否被限制在监狱里
        /// </summary>
        bool IsPrisonLock { set; get; }
    }
}
