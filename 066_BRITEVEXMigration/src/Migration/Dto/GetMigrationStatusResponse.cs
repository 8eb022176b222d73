/*
 * Parses the server's migration status string. Only an exact, case-sensitive match of FULL gives
 * MigrationStatus.FULL; PARTIAL, NONE, null or any other value gives NONE.
 */
using SF.Common.Dto;
using BRITEVEX.Migration.API.Model;

namespace BRITEVEX.Migration.Migration.Dto
{
    public class GetMigrationStatusResponse : IDto
    {
        public const string None = "NONE";
        public const string Partial = "PARTIAL";
        public const string Full = "FULL";

        public string Status;

        public MigrationStatus GetStatus()
        {
            if (Status == Full)
            {
                return MigrationStatus.FULL;
            }

            return MigrationStatus.NONE;
        }
    }
}
