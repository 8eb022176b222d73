/*
 * Declares conversions from server string ids into clan enums: status, type, tier, user role,
 * navigation type and status message type.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Messages.Model;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.Arena.Interfaces.Model
{
    public interface IClanDtoEnumConverter
    {
        ClanStatus ConvertToClanStatus(string statusId);

        ClanType ConvertToClanType(string typeId);

        /// <summary>
        /// Clan tiers use the LoyaltyStatus enum from the Trs API rather than a clan-specific type.
        /// </summary>
        LoyaltyStatus ConvertToClanTier(string tierId);

        ClanUserRole ConvertToClanUserRole(string userRole);

        ClanNavigationType ConvertToClanNavigationType(string navigationType);

        ClanStatusMessageType ConvertToClanStatusMessageType(string messageStatusType);
    }
}
