/*
 * Declares one setter that takes the list of platform names an agent supports.
 */
using System.Collections.Generic;

namespace SRInputPerformanceLib
{
    public interface ISRPerformanceAgent
    {
        void SetSupportPlatform(List<string> platformList);
    }
}
