/*
 * Names the numeric error codes of clan responses and collects all eight in one array.
 */
namespace BRITEVEX.Clans.Arena.Model
{
    public static class ClanResponseErrorCode
    {
        public const int ClanNotFoundErrorCode = 270001;
        public const int ClanTierStatusErrorCode = 270002;
        public const int AlreadyInAnotherClanErrorCode = 270004;
        public const int FullClanCapacityErrorCode = 270005;
        public const int UserIsNotInClanErrorCode = 270006;
        public const int CanNotBeKickedOutErrorCode = 270007;
        public const int CanNotBeJoinToPrivateClanErrorCode = 270008;
        public const int ClanTierStatusErrorCodeV2 = 270013;
        /// <summary>
        /// Stored as long, so the int constants widen implicitly; both tier-status codes, the first
        /// one and V2, are included, so a lookup in this array matches either.
        /// </summary>
        public static readonly long[] ClanErrors = {
            ClanNotFoundErrorCode,
            ClanTierStatusErrorCode,
            AlreadyInAnotherClanErrorCode,
            FullClanCapacityErrorCode,
            UserIsNotInClanErrorCode,
            CanNotBeKickedOutErrorCode,
            CanNotBeJoinToPrivateClanErrorCode,
            ClanTierStatusErrorCodeV2
        };
    }
}
