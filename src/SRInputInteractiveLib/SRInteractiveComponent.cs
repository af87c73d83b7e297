/*
 * Holds what every component and agent shares: the target object and its path, callbacks keyed by
 * name plus one catch-all action, a list of objects to ignore, and switches set through plain
 * setters. Components that also implement ISREventUpdateHandler enter the frame loop through
 * StartUpdate and leave it through StopUpdate, which Destroy calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SRInputEventSystemLib;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Base of the components and agents: the object they work on, its callbacks, its ignore list and
    /// its place in the frame loop.
    /// </summary>
    public abstract class SRInteractiveComponent : ISRPerformance
    {
        /// <summary>
        /// The callback data that every component fills before it calls back.
        /// </summary>
        public static SRInteractiveData m_cCallBackInfo = new SRInteractiveData();

        /// <summary>
        /// One action per key; SetCallBack replaces the action on an existing key rather than
        /// adding to it.
        /// </summary>
        public Dictionary<string, Action<SRInteractiveData>> _dicInteractiveInfo = new Dictionary<string, Action<SRInteractiveData>>();

        /// <summary>
        /// Runs after the keyed action, but only when CallBackInvoke finds its key.
        /// </summary>
        public Action<SRInteractiveData> m_InteractiveAction;

        public GameObject gameobject;

        public string objPath;

        public string strParam;

        public ISREventObject IObject;

        public bool IgnoreGlobalEvent;

        /// <summary>
        /// Starts true and changes only through SetEnableCtrl.
        /// </summary>
        public bool EnableCtrl { get; private set; } = true;

        /// <summary>
        /// Holds no duplicates, because AddIgnoreObject checks before adding.
        /// </summary>
        private readonly List<GameObject> ignoreObjects = new List<GameObject>();
        private SupportDevice support = SupportDevice.ALL;
        private bool autoRelease;
        private int eventTriggerType;
        private bool mutilHandleControlSupport;

        public virtual void Init()
        {
        }

        public virtual void Destroy()
        {
            StopUpdate();
        }

        /// <summary>
        /// The cast throws InvalidCastException when the subclass does not implement
        /// ISREventUpdateHandler, while StopUpdate simply does nothing in that case.
        /// </summary>
        public void StartUpdate(int area)
        {
            SRUpdateLoop.Join((ISREventUpdateHandler)this, area);
        }

        public void StopUpdate()
        {
            if (this is ISREventUpdateHandler handler)
            {
                SRUpdateLoop.Leave(handler);
            }
        }

        /// <summary>
        /// An unknown key does nothing: info is not filled and neither action runs. A key set to
        /// null still counts, so info is filled and m_InteractiveAction still runs.
        /// </summary>
        public void CallBackInvoke(string key, SRInteractiveData info)
        {
            if (_dicInteractiveInfo.ContainsKey(key))
            {
                info.m_goInteractiveObj = gameobject;
                info.m_strPath = objPath;
                info.m_strParam = strParam;
                _dicInteractiveInfo[key]?.Invoke(info);
                m_InteractiveAction?.Invoke(info);
            }
        }

        public void AddIgnoreObject(GameObject target)
        {
            if (!ignoreObjects.Contains(target))
            {
                ignoreObjects.Add(target);
            }
        }

        public void RemoveIgnoreObject(GameObject target)
        {
            // Removing an object that is not on the list leaves it unchanged.
            ignoreObjects.Remove(target);
        }

        public void RemoveAllIgnoreObject()
        {
            ignoreObjects.Clear();
        }

        public bool GetIgnoreObject(GameObject target)
        {
            return ignoreObjects.Contains(target);
        }

        public int GetIgnoreObjectCount()
        {
            return ignoreObjects.Count;
        }

        /// <summary>
        /// Paths that GameObject.Find cannot resolve are skipped; the ones found go through
        /// AddIgnoreObject, so repeats are not added twice.
        /// </summary>
        public void SetIgnoreGameObject(string[] paths)
        {
            foreach (var path in paths)
            {
                var target = GameObject.Find(path);
                if (target != null)
                {
                    AddIgnoreObject(target);
                }
            }
        }

        public void SetCallBack(string key, Action<SRInteractiveData> action)
        {
            _dicInteractiveInfo[key] = action;
        }

        public void RemoveCallBack(string key)
        {
            _dicInteractiveInfo.Remove(key);
        }

        public void ClearCallBack()
        {
            _dicInteractiveInfo.Clear();
        }

        public void SetEnableCtrl(bool enable)
        {
            EnableCtrl = enable;
        }

        public void SetIgnoreGlobalEvent(bool isIgnore)
        {
            IgnoreGlobalEvent = isIgnore;
        }

        public void SetSupport(SupportDevice device)
        {
            support = device;
        }

        public void SetAutoReleaseComponent(bool status)
        {
            autoRelease = status;
        }

        public void SetEventTriggerType(int type)
        {
            eventTriggerType = type;
        }

        public void SetMutilHandleControlSupport(bool isSupport)
        {
            mutilHandleControlSupport = isSupport;
        }
    }
}
