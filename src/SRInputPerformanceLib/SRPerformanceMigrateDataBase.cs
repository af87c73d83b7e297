namespace SRInputPerformanceLib
{
    /// <summary>
    /// The state that one performance hands to another.
    /// </summary>
    public class SRPerformanceMigrateDataBase
    {
    }
}
