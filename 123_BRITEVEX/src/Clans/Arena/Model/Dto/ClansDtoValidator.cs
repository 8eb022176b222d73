/*
 * Checks clan DTOs before models are built from them. The single-clan and array checks only reject
 * null and log an error, while the compact check also requires consistent fields.
 */
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Clans.Arena.Interfaces.Model.Dto;
using XLog;

namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class ClansDtoValidator : IClansDtoValidator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansDtoValidator));

        public bool IsValid(ClanDto dto)
        {
            return IsNotNull(dto);
        }

        private bool IsNotNull(object dto)
        {
            var isNotNull = dto != null;
            if (dto == null)
            {
                Log.Error("Clans: data is null");
            }

            return isNotNull;
        }

        private bool IsNull(object dto)
        {
            return dto == null;
        }

        public bool IsValid(ClanDto[] dto)
        {
            return IsNotNull(dto);
        }

        /// <summary>
        /// A non-null dto is valid when avatarId, clanId and name are all null with no members, or
        /// all set with members.
        /// </summary>
        public bool IsValid(CompactClanDto dto)
        {
            // For example, clanId "a" and name "b" with avatarId null fails, while
            // CompactClanDto.WithError, all null with no members, passes.
            return IsNotNull(dto) &&
                   IsNull(dto.avatarId) == IsNull(dto.clanId) && IsNull(dto.clanId) == IsNull(dto.name) &&
                   IsNull(dto.name) == (dto.members.Length == 0);
        }
    }
}
