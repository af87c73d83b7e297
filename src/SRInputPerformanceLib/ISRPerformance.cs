/*
 * Declares the shared members that every performance extends: a list of ignored GameObjects,
 * SRInteractiveData callbacks stored under string keys, and switches for enabling, device support,
 * auto release, event trigger type, multi-handle control and global events.
 */
using System;
using UnityEngine;
using SRInputInteractiveLib;

namespace SRInputPerformanceLib
{
    public interface ISRPerformance
    {
        void AddIgnoreObject(GameObject target);

        void RemoveIgnoreObject(GameObject target);

        void RemoveAllIgnoreObject();

        /// <summary>
        /// 为指定的key注册action
        /// </summary>
        void SetCallBack(string key, Action<SRInteractiveData> action);
        /// <summary>
        /// 为指定的key移除action
        /// </summary>
        void RemoveCallBack(string key);

        /// <summary>
        /// Clears every callback at once, where RemoveCallBack takes a single key.
        /// </summary>
        void ClearCallBack();

        /// <summary>
        /// Takes object paths as strings, where AddIgnoreObject takes a GameObject reference.
        /// </summary>
        void SetIgnoreGameObject(string[] paths);

        void SetEnableCtrl(bool enable);

        bool GetIgnoreObject(GameObject target);

        int GetIgnoreObjectCount();

        void SetSupport(SupportDevice device);

        void SetAutoReleaseComponent(bool status);

        void SetEventTriggerType(int type);

        void SetMutilHandleControlSupport(bool isSupport);

        void SetIgnoreGlobalEvent(bool isIgnore);
    }
}
