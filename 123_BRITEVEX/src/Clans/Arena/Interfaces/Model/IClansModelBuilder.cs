/*
 * Declares conversions between clan DTOs and the models used by the clan screens: user statuses,
 * editable clan forms in both directions, creation steps and tiers, clans, member lists, compact
 * clans, join results and status messages. Logos, avatars and join states are passed in separately
 * and combined with the DTO data.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Clans.Arena.Messages.Model;
using BRITEVEX.Clans.Arena.Model;
using BRITEVEX.Clans.Arena.Model.Dto;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.Arena.Interfaces.Model
{
    public interface IClansModelBuilder
    {
        UserClanStatusesModel BuildUserClanStatusesModel(UserClanStatusesDto dto);

        /// <summary>
        /// Returns an editable model for a new clan, while BuildClanEditableModel fills one from an
        /// existing clan.
        /// </summary>
        ClanEditableModel BuildEmptyClanEditableModel();

        ClanEditableModel BuildClanEditableModel(ClanModel model);
        
        /// <summary>
        /// Converts the editable model back into a DTO, the reverse of the two builders above.
        /// </summary>
        ClanDto BuildClanModelDto(ClanEditableModel model);

        ClanCreatingStepsModel BuildClanCreatingStepsModel(ClanCreatingStep[] steps);

        /// <summary>
        /// The maximum tier is passed in alongside the list of tiers.
        /// </summary>
        ClanCreatingTiersModel BuildClanCreatingTiersModel(LoyaltyStatus[] tiers, LoyaltyStatus maxTier);

        /// <summary>
        /// position is 0 when the caller does not give one.
        /// </summary>
        ClanModel BuildClanModel(ClanDto dto, ClanLogo logo, JoinClanState joinState, int position = 0);
        
        ClanUserListModel BuildUserClanListModel(ClanMemberInfoDto[] dto, UserAvatarInfo[] avatarInfos);

        CompactClanModel BuildCompactClanModel(CompactClanDto dto, ClanUserModel[] users, ClanLogo[] logoModelList);

        ClanListModel BuildClanListModel(ClanDto[] dto, ClanLogo[] logoModelList, UserClanStatusesModel userClanStatuses);

        /// <summary>
        /// UniformResponse is written with its full namespace because this file does not import
        /// ApiCommunication.Network.
        /// </summary>
        JoinClanModel BuildJoinClanModel(ApiCommunication.Network.UniformResponse<ClanResponseWithErrorCodeDto> response);

        /// <summary>
        /// Builds a status message from plain fields and a logo rather than from a DTO.
        /// </summary>
        ClanStatusMessageModel BuildClanStatusMessageModel(string uniqueId, string clanId, ClanStatusMessageType type, string clanName, ClanLogo clanLogo);
    }
}
