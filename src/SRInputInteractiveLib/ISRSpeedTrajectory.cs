/*
 * Declares an internal tracker bound to one GameObject that returns a direction and a speed over a
 * time span. MoveSpeedDataGroup pairs a position with a time to form one sample.
 */
using UnityEngine;

namespace SRInputInteractiveLib
{
    interface ISRSpeedTrajectory
    {
        bool Enable { get; }

        /// <summary>
        /// 绑定物体
        /// </summary>
        void SetObject(GameObject gObject);

        void Start();

        void End();

        /// <summary>
        /// 重置轨迹数据
        /// </summary>
        void ResetAllData();

        void Clear();

        /// <summary>
        /// 设置获取速度使用的时间段，默认为1s
        /// </summary>
        /// <param name="length">时间段</param>
        void SetTimeLengthToGetSpeed(float length);

        Vector3 GetDirect();

        float GetSpeed();

        void Update();
    }

    struct MoveSpeedDataGroup
    {
        public Vector3 Position;
        public float Time;
    }
}
