/*
 * Declares the registry that builds performances on a GameObject from an object path in a
 * configuration file. It finds or deletes them again, either by target object or by the int id
 * returned at creation. It also holds the current platform string, a global climb switch, and
 * lists of supported manipulate names kept under keys.
 */
using SRInputPerformanceLib;
using System.Collections.Generic;
using UnityEngine;

namespace SRInputInteractiveLib
{
    public interface ISRPerformanceFactoryMgr
    {
        /// <summary>
        /// 当前交互所在平台
        /// </summary>
        string CurrentPlatForm { get; }

        /// <summary>
        /// 是否需要全局攀附
        /// </summary>
        bool GlobalEnableClimb { set; get; }

        /// <summary>
        /// 构建性能－配置文件内对象路径
        /// </summary>
        /// <typeparam name="T">ISRPerformance父接口</typeparam>
        /// <param name="target">目标对象</param>
        /// <param name="strPath">配置文件内对象路径</param>
        /// <param name="param">传递给构造函数的参数，目前构造参数就只有平台信息，用“；”分割多个平台如“PC；VR”</param>
        /// <param name="id">唯一标识返回值</param>
        T CreatePerformance<T>(GameObject target, string strPath, string param, out int id) where T : ISRPerformance;

        /// <summary>
        /// 构建性能－配置文件内对象路径
        /// </summary>
        /// <typeparam name="T">ISRPerformance父接口</typeparam>
        /// <param name="target">目标对象</param>
        /// <param name="strPath">配置文件内对象路径</param>
        /// <param name="id">唯一标识返回值</param>
        T CreatePerformance<T>(GameObject target, string strPath, out int id) where T : ISRPerformance;

        /// <summary>
        /// Takes a platform as a string, the same kind of value that CurrentPlatForm returns.
        /// </summary>
        void TransformPlatform(string platform);

        T GetPerformance<T>(GameObject target) where T : ISRPerformance;

        /// <summary>
        /// Looks a performance up by the id that CreatePerformance returns through its out
        /// parameter.
        /// </summary>
        T GetPerformance<T>(int id) where T : ISRPerformance;

        bool DelPerformance<T>(GameObject target) where T : ISRPerformance;

        bool DelPerformance<T>(int id) where T : ISRPerformance;

        /// <summary>
        /// Stores a list of supported manipulate names under a string key; RemoveManipulateByKey
        /// takes that same key.
        /// </summary>
        void AddManipulateDict(string key, List<string> supportManipulates);

        void RemoveManipulateByKey(string key);
    }
}
