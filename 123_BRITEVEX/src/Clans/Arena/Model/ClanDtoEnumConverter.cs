/*
 * Turns string identifiers from DTOs into clan-related enum values. Every method follows one
 * pattern: a case-insensitive Enum.TryParse, an error log when parsing fails, and a fixed fallback
 * value, so callers get a usable enum instead of an exception. The fallbacks differ by type:
 * Unknown for status, type, navigation type and status message type, Platinum for tier and Member
 * for user role.
 */
using System;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Logs;
using BRITEVEX.Clans.Arena.Messages.Model;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Trs.API.Model.Loyalty;
using XLog;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClanDtoEnumConverter : IClanDtoEnumConverter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<ClanDtoEnumConverter>();

        public ClanStatus ConvertToClanStatus(string statusId)
        {
            // Enum.TryParse with ignoreCase true accepts any casing of a member name and also
            // numeric strings, which parse even when the number matches no defined member; null,
            // empty or unmatched text returns false.
            var isSuccess = Enum.TryParse(statusId, true, out ClanStatus result);
            if (!isSuccess)
            {
                Log.Error($"Clans: Not possible to cast {statusId} to a type ClanStatus");
            }

            return isSuccess ? result : ClanStatus.Unknown;
        }
        
        public ClanType ConvertToClanType(string typeId)
        {
            var isSuccess = Enum.TryParse(typeId, true, out ClanType result);
            if (!isSuccess)
            {
                Log.Error($"Clans: Not possible to cast {typeId} to a type ClansType");
            }

            return isSuccess ? result : ClanType.Unknown;
        }
        
        public LoyaltyStatus ConvertToClanTier(string tierId)
        {
            var isSuccess = Enum.TryParse(tierId, true, out LoyaltyStatus result);
            if (!isSuccess)
            {
                Log.Error($"Clans: Not possible to cast {tierId} to a type LoyaltyStatus");
            }

            // A failed tier parse yields Platinum rather than an unknown marker, so callers cannot
            // tell a bad tier string from a real Platinum one.
            return isSuccess ? result : LoyaltyStatus.Platinum;
        }
        
        public ClanUserRole ConvertToClanUserRole(string userRole)
        {
            var isSuccess = Enum.TryParse(userRole, true, out ClanUserRole result);
            if (!isSuccess)
            {
                Log.Error($"Clans: Not possible to cast {userRole} to a type ClanUserRole");
            }

            // A failed role parse falls back to Member, the same value a valid member string would
            // produce.
            return isSuccess ? result : ClanUserRole.Member;
        }

        public ClanNavigationType ConvertToClanNavigationType(string navigationType)
        {
            var isSuccess = Enum.TryParse(navigationType, true, out ClanNavigationType result);
            if (!isSuccess)
            {
                Log.Error($"Clans: Not possible to cast {navigationType} to a type ClanNavigationType");
            }
            
            return isSuccess ? result : ClanNavigationType.Unknown;
        }

        public ClanStatusMessageType ConvertToClanStatusMessageType(string messageStatusType)
        {
            var isSuccess = Enum.TryParse(messageStatusType, true, out ClanStatusMessageType result);
            if (!isSuccess)
            {
                Log.Error($"Clans: Not possible to cast {messageStatusType} to a type ClanStatusMessageType");
            }
            
            return isSuccess ? result : ClanStatusMessageType.Unknown;
        }
    }
}
