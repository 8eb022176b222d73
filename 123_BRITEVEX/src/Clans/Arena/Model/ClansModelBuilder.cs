/*
 * Converts clan DTOs from the server into client models and back. When required data is missing it
 * logs an error and returns an Empty or WithError model instead of throwing. Clan DTOs pass
 * through IClansDtoValidator first, string fields such as role, type and tier go through
 * IClanDtoEnumConverter, and the game session's user id marks the viewer's own member entry. Logos
 * are resolved by id against a list the caller supplies, falling back to ClanLogo.Empty. Join
 * responses are reduced to a ClanResponseResult by their error code.
 */
using Linq.Extras;
using SF.Profile.API.Model;
using BRITEVEX.Clans.API;
using BRITEVEX.Clans.API.Chests.Model.State;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Interfaces.Model.Dto;
using BRITEVEX.Clans.Arena.Lobby.Managers;
using BRITEVEX.Clans.Arena.Lobby.Model.ContentModeration;
using BRITEVEX.Clans.Arena.Lobby.Model.Reward.WheelOfStars;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Clans.Arena.Messages.Model;
using BRITEVEX.Clans.Arena.Model.ContentModerate.Dto;
using BRITEVEX.Clans.Arena.Model.Dto;
using BRITEVEX.Clans.Arena.V2.Model.Dto;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Localization.API.Archive.Model;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Trs.API.Model.Loyalty;
using System.Linq;
using XLog;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClansModelBuilder : IClansModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansModelBuilder));

        private readonly IClanDtoEnumConverter _dtoEnumConvertor;

        private readonly IClansDtoValidator _dtoValidator;
        private readonly IGameSession _gameSession;

        public ClansModelBuilder(
            IClanDtoEnumConverter dtoEnumConvertor,
            IClansDtoValidator dtoValidator,
            IGameSession gameSession)
        {
            _dtoEnumConvertor = dtoEnumConvertor;
            _dtoValidator = dtoValidator;
            _gameSession = gameSession;
        }

        /// <summary>
        /// A present myClan takes priority and yields a single My status with the converted role;
        /// requested clan ids are used only when myClan is null.
        /// </summary>
        public UserClanStatusesModel BuildUserClanStatusesModel(UserClanStatusesDto dto)
        {
            if (dto == null)
            {
                Log.Error("Clans: userClanStatuses data isn't correct");
                return UserClanStatusesModel.Empty;
            }

            if (dto.myClan != null)
            {
                var myClanStatusesDto = dto.myClan;

                // A myClan with an empty id or role discards the whole result rather than falling
                // back to the requested ids.
                if (string.IsNullOrEmpty(myClanStatusesDto.clanId))
                {
                    Log.Error("BuildUserClanStatusesModelV2 myClan.clanId is null.");
                    return UserClanStatusesModel.Empty;
                }

                if (string.IsNullOrEmpty(myClanStatusesDto.role))
                {
                    Log.Error("BuildUserClanStatusesModelV2 myClan.role is null.");
                    return UserClanStatusesModel.Empty;
                }

                var clanUserRole = _dtoEnumConvertor.ConvertToClanUserRole(myClanStatusesDto.role);
                var myClanStatus = new ClanStatusModel(myClanStatusesDto.clanId, ClanStatus.My, clanUserRole);
                return new UserClanStatusesModel(myClanStatus);
            }

            // No clan and no requests, including a null array, gives a model from the
            // parameterless constructor, not the Empty instance returned on errors.
            if (dto.requestedClanIds.IsNullOrEmpty())
            {
                return new UserClanStatusesModel();
            }

            var requestedClanStatusesModel = dto.requestedClanIds.Select(clanId =>
            {
                // Requested clans carry no role.
                return new ClanStatusModel(clanId, ClanStatus.Requested, ClanUserRole.None);
            }).ToArray();
            return new UserClanStatusesModel(requestedClanStatusesModel);
        }


        /// <summary>
        /// Only a My status converts the DTO role; any other status yields None.
        /// </summary>
        private ClanUserRole ConvertUserRole(ClanStatus status, string userRoleInDto)
        {
            return status == ClanStatus.My
                ? _dtoEnumConvertor.ConvertToClanUserRole(userRoleInDto)
                : ClanUserRole.None;
        }

        public ClanEditableModel BuildEmptyClanEditableModel()
        {
            return new ClanEditableModel();
        }

        /// <summary>
        /// Reverses BuildClanEditableModel into the request DTO. The type enum name is upper-cased
        /// invariantly, so a value named Open becomes "OPEN", and the minimum tier is sent as its
        /// integer value inside joinRestrictions.
        /// </summary>
        public ClanDto BuildClanModelDto(ClanEditableModel model)
        {
            return new ClanDto
            {
                clanId = model.Id,
                name = model.Name,
                description = model.Description,
                avatarId = model.AvatarId,
                type = model.Type.ToString().ToUpperInvariant(),
                joinRestrictions = new ClanJoinRestrictionsDto
                {
                    minTierToJoin = (int)model.MinTierToJoin,
                },
                memberCapacity = model.MemberCapacity,
                memberCount = model.MemberCount
            };
        }

        /// <summary>
        /// Copies the editable fields from a ClanModel; model.Logo is dereferenced, so it must be
        /// non-null.
        /// </summary>
        public ClanEditableModel BuildClanEditableModel(ClanModel model)
        {
            return new ClanEditableModel
            {
                Type = model.Type,
                AvatarId = model.Logo.Id,
                Description = model.Description,
                MinTierToJoin = model.MinTierToJoin,
                Name = model.Name,
                Id = model.Id,
                MemberCapacity = model.MemberCapacity,
                MemberCount = model.MemberCount
            };
        }

        public ClanCreatingStepsModel BuildClanCreatingStepsModel(ClanCreatingStep[] steps)
        {
            return new ClanCreatingStepsModel(steps);
        }

        public ClanCreatingTiersModel BuildClanCreatingTiersModel(LoyaltyStatus[] tiers, LoyaltyStatus maxTier)
        {
            return new ClanCreatingTiersModel(tiers, maxTier);
        }

        /// <summary>
        /// position is stored as given; BuildClanListModel passes each clan's index within the
        /// server list.
        /// </summary>
        public ClanModel BuildClanModel(ClanDto dto, ClanLogo logo, JoinClanState joinState, int position)
        {
            if (!_dtoValidator.IsValid(dto))
            {
                Log.Error("Clans: UserClanDto data isn't correct");
                return ClanModel.WithError;
            }

            var clanType = _dtoEnumConvertor.ConvertToClanType(dto.type);
            var minClanTier = GetMinClanTier(dto);

            var clanModel = new ClanModel(dto, logo, clanType, minClanTier, joinState, position);
            return clanModel;
        }

        /// <summary>
        /// The top-level minTierToJoin wins when it is non-zero; otherwise
        /// joinRestrictions.minTierToJoin is used. Both are turned into strings for the converter,
        /// so 3 is passed as "3". A zero top-level value with null joinRestrictions gives
        /// LoyaltyStatus.Basic.
        /// </summary>
        private LoyaltyStatus GetMinClanTier(ClanDto dto)
        {
            var minClanTier = LoyaltyStatus.Basic;
            if (dto.minTierToJoin != 0)
            {
                minClanTier = _dtoEnumConvertor.ConvertToClanTier(dto.minTierToJoin.ToString());
            }
            else
            {
                if (dto.joinRestrictions == null)
                {
                    Log.Error("ClanModelDto.joinRestrictions is null.");
                    return minClanTier;
                }

                minClanTier = _dtoEnumConvertor.ConvertToClanTier(dto.joinRestrictions.minTierToJoin.ToString());
            }

            return minClanTier;
        }

        /// <summary>
        /// One entry with a null userInfo or an empty userId fails the whole list with WithError.
        /// Members whose converted role is None are dropped after conversion, so the result can be
        /// shorter than dto; an empty dto gives an empty list.
        /// </summary>
        public ClanUserListModel BuildUserClanListModel(ClanMemberInfoDto[] dto, UserAvatarInfo[] avatarInfos)
        {
            if (dto == null)
            {
                Log.Error("Clans: ClanMemberInfoDto is null");
                return ClanUserListModel.WithError;
            }

            var users = new ClanUserModel[dto.Length];
            for (int i = 0; i < dto.Length; i++)
            {
                var item = dto[i];
                if (item.userInfo == null)
                {
                    Log.Error("ClanMemberInfoDto.userInfo is null");
                    return ClanUserListModel.WithError;
                }

                if (string.IsNullOrEmpty(item.userId))
                {
                    Log.Error("ClanMemberInfoDto.userId is null or empty.");
                    return ClanUserListModel.WithError;
                }

                var userModel = CreateClanUserModel(item, avatarInfos);
                users[i] = userModel;
            }

            return new ClanUserListModel(users.Where(user => user.UserRole != ClanUserRole.None).ToArray());
        }

        /// <summary>
        /// isMe compares the member id with the session user id. A matching entry in avatars
        /// supplies the avatar URL, otherwise userInfo.photoUrl is used; avatars must be non-null
        /// because FirstOrDefault throws on a null source.
        /// </summary>
        private ClanUserModel CreateClanUserModel(ClanMemberInfoDto memberInfo, UserAvatarInfo[] avatars)
        {
            var currentRole = _dtoEnumConvertor.ConvertToClanUserRole(memberInfo.userRole);
            var isMe = memberInfo.userId == _gameSession.UserId;

            var avatar = avatars.FirstOrDefault(avatar => avatar.UserId == memberInfo.userId);
            var userAvatar = avatar == null ? memberInfo.userInfo.photoUrl : avatar.AvatarUrl;
            return new ClanUserModel(memberInfo.userInfo.userName, memberInfo.userId, userAvatar, currentRole, isMe);
        }

        /// <summary>
        /// Looks up the member by the numeric userId rendered as a string and copies name, avatar,
        /// role and own flag from that model. Returns null when no user matches, and the caller
        /// skips that entry.
        /// </summary>
        private ClanUserModel CreateClanUserModel(ClanUserModel[] users, ClanUserDto item)
        {
            var resultUser = users.FirstOrDefault(user => user.Id == item.userId.ToString());
            if (resultUser == null)
                return null;

            return new ClanUserModel(resultUser.Name, item.userId.ToString(), resultUser.AvatarUrl,
                resultUser.UserRole, resultUser.IsOwn);
        }

        public CompactClanModel BuildCompactClanModel(CompactClanDto dto, ClanUserModel[] users,
            ClanLogo[] logoModelList)
        {
            // The short-circuit returns before dto.members is read whenever the validator rejects
            // the DTO, a null DTO included. The member count must equal users.Length, yet a member
            // missing from users is only skipped below, so the result may hold fewer entries.
            if (!_dtoValidator.IsValid(dto) || dto.members.Length != users.Length)
            {
                Log.Error("Clans: BuildCompactClanModelV2  UserClanDto data isn't correct");
                return CompactClanModel.WithError;
            }

            var members = new System.Collections.Generic.List<ClanUserModel>(users.Length);
            foreach (var item in dto.members)
            {
                var userModel = CreateClanUserModel(users, item);
                if (userModel == null)
                {
                    Log.Error($"Can not find info for an user id '{item.userId}' in the clan '{dto.clanId}'.");
                    continue;
                }

                members.Add(userModel);
            }

            return new CompactClanModel(members.ToArray(), dto.name, dto.clanId, GetLogo(logoModelList, dto.avatarId));
        }

        public JoinClanModel BuildJoinClanModel(ApiCommunication.Network.UniformResponse<ClanResponseWithErrorCodeDto>
            response)
        {
            if (response != null && response.IsSuccessful)
            {
                return new JoinClanModel(ClanResponseResult.Success);
            }

            if (response == null)
            {
                Log.Debug("Can not join to clan because response is null");
                return new JoinClanModel(ClanResponseResult.Failed);
            }

            Log.Debug($"Can not join to clan, response.ErrorCode = {response.ErrorCode}");
            // Both ClanHasNoSlots and MaxClanMembersReached map to ClanHasNoSlots, and any code
            // not listed maps to Failed.
            var result = response.ErrorCode switch
            {
                (long)JoinClanErrorCode.ClanHasNoSlots => ClanResponseResult.ClanHasNoSlots,
                (long)JoinClanErrorCode.MinTierIsHigher => ClanResponseResult.TierRequirementsAreNotMet,
                (long)JoinClanErrorCode.UserRequestPending => ClanResponseResult.UserRequestPending,
                (long)JoinClanErrorCode.UserAlreadyInClan => ClanResponseResult.UserCanNotJoinToMoreThanOneClan,
                (long)JoinClanErrorCode.MaxClanMembersReached => ClanResponseResult.ClanHasNoSlots,
                _ => ClanResponseResult.Failed,
            };

            return new JoinClanModel(result);
        }

        /// <summary>
        /// Validation only rejects a null array. Each element is still built by BuildClanModel, so
        /// a null entry becomes ClanModel.WithError in its slot while the others keep their index
        /// as position. userClanStatuses supplies each clan's join state and must be non-null.
        /// </summary>
        public ClanListModel BuildClanListModel(ClanDto[] dto, ClanLogo[] logoModelList,
            UserClanStatusesModel userClanStatuses)
        {
            if (!_dtoValidator.IsValid(dto))
            {
                Log.Error("Clans: ClanDto[] data isn't correct");
                return ClanListModel.Empty;
            }

            var models = new ClanModel[dto.Length];
            for (int i = 0; i < dto.Length; i++)
            {
                models[i] = BuildClanModel(dto[i],
                    GetLogo(logoModelList, dto[i].avatarId),
                    userClanStatuses.GetJoinClanState(dto[i].clanId), i);
            }

            return new ClanListModel(models);
        }

        /// <summary>
        /// Returns the first logo whose Id equals logoId, or ClanLogo.Empty when none does;
        /// logoModelList must be non-null.
        /// </summary>
        private ClanLogo GetLogo(ClanLogo[] logoModelList, string logoId)
        {
            return logoModelList.FirstOrDefault(item => item.Id == logoId) ?? ClanLogo.Empty;
        }

        /// <summary>
        /// Passes its arguments straight to the ClanStatusMessageModel constructor without checks.
        /// </summary>
        public ClanStatusMessageModel BuildClanStatusMessageModel(string uniqueId, string clanId,
            ClanStatusMessageType type, string clanName, ClanLogo clanLogo)
        {
            return new ClanStatusMessageModel(uniqueId, clanId, type, clanName, clanLogo);
        }
    }
}
