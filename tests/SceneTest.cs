using System;
using Example;
using SRInputInteractiveLib;
using Xunit;

// The stand-ins keep their scene in statics, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test gets the host's camera and ground, a new factory for "PC", and its objects taken out
    /// of the scene afterwards.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected readonly SRPerformanceFactoryMgr factory = Host.Setup();

        public virtual void Dispose()
        {
            Host.Clear();
        }
    }
}
