/*
 * Carries the migration token returned by the source service.
 */
using SF.Common.Dto;

namespace BRITEVEX.Migration.Migration.Dto
{
    public class GetMigrationTokenResponse : IDto
    {
        public string Token { get; set; }
    }
}
