/*
 * Result of a migration call: experience, level, an Oid and compensation details.
 */
using SF.Common.Dto;

namespace BRITEVEX.Migration.Migration.Dto
{
    public class MigrationResultResponse : IDto
    {
        public long Xp { get; set; }
        public int Level { get; set; }
        public string Oid { get; set; }
        public Compensation Compensation { get; set; }
    }
}
