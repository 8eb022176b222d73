/*
 * Holds the asset tag constant for migration popups as a compile-time string.
 */
namespace BRITEVEX.Migration.View
{
    public static class MigrationAssetTag
    {
        public const string Popups = "migration_popups";
    }
}
