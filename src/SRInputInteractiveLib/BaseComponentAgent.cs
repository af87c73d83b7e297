using System.Collections.Generic;
using Autofac;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// An agent that hands its events on to the manipulators of its platforms.
    /// </summary>
    public abstract class BaseComponentAgent<T> : SRInteractiveComponent, ISRPerformanceAgent where T : ISRBaseManipulate
    {
        public Dictionary<string, T> manipulates = new Dictionary<string, T>();

        /// <summary>
        /// Takes, for each name registered for T, that manipulator into manipulates.
        /// </summary>
        public void SetSupportPlatform(List<string> platformList)
        {
            foreach (var name in platformList)
            {
                if (DependencyInjection.Container.IsRegisteredWithKey<T>(name))
                {
                    var manipulate = DependencyInjection.Container.ResolveKeyed<T>(name);
                    manipulate.SetAgent(this);
                    manipulates[name] = manipulate;
                }
            }
        }
    }
}
