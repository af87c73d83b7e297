using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// A manipulator works for the performance that it is handed.
    /// </summary>
    public interface ISRBaseManipulate
    {
        void SetAgent(ISRPerformance agent);
    }
}
