/*
 * Declares one method that takes in SRPerformanceMigrateDataBase data and one that returns it.
 */
namespace SRInputPerformanceLib
{
    public interface ISRDataMigrationBase
    {
        void MigrateData(SRPerformanceMigrateDataBase data);

        SRPerformanceMigrateDataBase GetDataToBeMigrate();
    }
}
