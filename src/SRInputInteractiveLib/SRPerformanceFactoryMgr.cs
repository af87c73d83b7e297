/*
 * Builds performances from the dependency container and keeps them under integer ids that only
 * grow. CreatePerformance first turns its param into a list of manipulator names: each platform
 * key found in the manipulate table expands to that key's list, and any other non-empty entry is
 * kept as a name. It then resolves T in this order: an "Agent"-keyed registration, which is handed
 * the whole name list; otherwise the first name registered for T; otherwise the unkeyed
 * registration. The result is bound to the target, path and param, given an event object and
 * initialised, and only then stored. Lookup and deletion by GameObject go through the first stored
 * performance of type T on that object.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using UnityEngine;
using SRInputEventSystemLib;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Creates the performances on their objects with the manipulators of their platforms, and keeps
    /// them by id.
    /// </summary>
    public class SRPerformanceFactoryMgr : ISRPerformanceFactoryMgr
    {
        private readonly Dictionary<string, List<string>> manipulateDict = new Dictionary<string, List<string>>();
        private readonly Dictionary<int, ISRPerformance> performances = new Dictionary<int, ISRPerformance>();
        /// <summary>
        /// Holds the last id handed out. The first performance gets 1, so 0 never names a
        /// performance.
        /// </summary>
        private int lastId;

        public string CurrentPlatForm { get; private set; }

        public bool GlobalEnableClimb { set; get; }

        public void TransformPlatform(string platform)
        {
            CurrentPlatForm = platform;
        }

        public void AddManipulateDict(string key, List<string> supportManipulates)
        {
            manipulateDict[key] = supportManipulates;
        }

        public void RemoveManipulateByKey(string key)
        {
            manipulateDict.Remove(key);
        }

        public T CreatePerformance<T>(GameObject target, string strPath, out int id) where T : ISRPerformance
        {
            // Passes the current platform as param, so the platform is what gets expanded through
            // the manipulate table and what strParam holds.
            return CreatePerformance<T>(target, strPath, CurrentPlatForm, out id);
        }

        public T CreatePerformance<T>(GameObject target, string strPath, string param, out int id) where T : ISRPerformance
        {
            var names = new List<string>();
            // Splits on both the ASCII and the full-width semicolon. Example: with "pc" mapped to
            // [mouse, key], the param "pc;touch" gives mouse, key, touch. An empty entry, such as
            // one from a trailing ';', is dropped unless "" is itself a key of the table.
            foreach (var platform in (param ?? "").Split(';', '；'))
            {
                if (manipulateDict.TryGetValue(platform, out var manipulates))
                {
                    names.AddRange(manipulates);
                }
                else if (platform != "")
                {
                    names.Add(platform);
                }
            }

            var container = DependencyInjection.Container;
            T performance;
            if (container.IsRegisteredWithKey<T>("Agent"))
            {
                performance = container.ResolveKeyed<T>("Agent");
                (performance as ISRPerformanceAgent)?.SetSupportPlatform(names);
            }
            else
            {
                // Names are tried in list order, so the first name registered for T wins. When no
                // name is registered, the unkeyed registration of T is resolved.
                var key = names.FirstOrDefault(name => container.IsRegisteredWithKey<T>(name));
                performance = key != null ? container.ResolveKeyed<T>(key) : container.Resolve<T>();
            }

            // Every registration of T has to yield an SRInteractiveComponent. Otherwise the
            // as-cast gives null and the field writes below throw. The fields are set before Init
            // runs.
            var component = performance as SRInteractiveComponent;
            component.gameobject = target;
            component.objPath = strPath;
            component.strParam = param;
            component.IObject = new SREventObject(target);
            component.Init();

            // Ids are never reused, even after DelPerformance removes an entry.
            id = ++lastId;
            performances[id] = performance;
            return performance;
        }

        public T GetPerformance<T>(GameObject target) where T : ISRPerformance
        {
            return GetPerformance<T>(FindId<T>(target));
        }

        public T GetPerformance<T>(int id) where T : ISRPerformance
        {
            // An id that is missing, or that holds a performance of another type, gives
            // default(T).
            return performances.TryGetValue(id, out var performance) && performance is T found ? found : default(T);
        }

        public bool DelPerformance<T>(GameObject target) where T : ISRPerformance
        {
            return DelPerformance<T>(FindId<T>(target));
        }

        public bool DelPerformance<T>(int id) where T : ISRPerformance
        {
            // An entry is removed only when it exists and is a T. The component is destroyed
            // before its entry leaves the table.
            if (GetPerformance<T>(id) == null)
            {
                return false;
            }
            (performances[id] as SRInteractiveComponent).Destroy();
            performances.Remove(id);
            return true;
        }

        /// <summary>
        /// The id of the first performance of type T on target, or 0, which no performance has.
        /// </summary>
        private int FindId<T>(GameObject target) where T : ISRPerformance
        {
            // Searches in dictionary enumeration order. With no match, FirstOrDefault gives a
            // default pair whose Key is 0, which no id has, so Get returns default and Del returns
            // false.
            return performances.FirstOrDefault(p => p.Value is T && (p.Value as SRInteractiveComponent).gameobject == target).Key;
        }
    }
}
