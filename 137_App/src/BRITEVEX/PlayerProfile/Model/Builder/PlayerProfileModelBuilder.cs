/*
 * Turns the profile service's layout reply into the profile model. Build orders the sub-features
 * by priority, pools the data of all of them, finds the profile-info and clan entries by their
 * source, and settles the shown name. Each sub-feature then becomes a short model in one of two
 * ways. If an injected facade's name matches it, that facade builds it and marks it as having its
 * own page. Otherwise it becomes a home item chosen by its name's feature type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Common.Profile.Model;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PlayerProfile.Api.Dto;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.PlayerProfile.View;

namespace BRITEVEX.PlayerProfile.Model.Builder
{
    /// <summary>
    /// Builds the profile model from the profile service's layout: the player's name, avatar and clan (from the
    /// "profile_data" sub-feature's profile and clans data), and the sub-features in their priority order. A
    /// sub-feature with a tab (a facade of its name) has a page, and its facade builds its home item from its data;
    /// the others are the home page's own items, named after their feature type ("contact_support",
    /// "facebook_connect", "notifications", "inner_circle", "profile_data"). An unknown name is of type Unknown.
    /// </summary>
    public class PlayerProfileModelBuilder : IPlayerProfileModelBuilder
    {
        /// <summary>
        /// Source keys are matched to each data entry's source exactly, case included.
        /// </summary>
        private const string ProfileServiceSource = "profile-service";
        private const string ClansServiceSource = "clans-service";

        /// <summary>
        /// Holds every ISubFeatureFacade registration, which Autofac supplies as the array: in the
        /// module's order, the stash facade, then the trophies facade.
        /// </summary>
        private readonly ISubFeatureFacade[] _subFeatureFacades;

        public PlayerProfileModelBuilder(ISubFeatureFacade[] subFeatureFacades)
        {
            _subFeatureFacades = subFeatureFacades;
        }

        public PlayerProfileModel Build(PlayerProfileDto dto, LoginMode loginMode)
        {
            // A null list counts as empty. OrderBy is stable, so priorities 2, 1, 2 give the 1
            // first and then the two 2s in their server order.
            var subFeatures = (dto.subFeatures ?? new PlayerProfileSubFeatureDto[0]).OrderBy(s => s.priority).ToList();
            // The data of every sub-feature is pooled, so the profile and clan entries are found
            // whichever sub-feature carries them.
            var data = subFeatures.SelectMany(s => s.info?.aggregate ?? new List<PlayerProfileDetailsSourceDto>()).ToList();

            // Null when no profile-service entry holds a PlayerProfileInfoDto, or when its
            // aggregate is null or empty.
            var info = Data<PlayerProfileInfoDto>(data, ProfileServiceSource)?.aggregate?.FirstOrDefault();
            var clan = Data<PlayerProfileClanInfoDto>(data, ClansServiceSource);
            // A null or empty userName falls back to the layout's own name, which then also goes
            // to the profile-data home item.
            var name = string.IsNullOrEmpty(info?.userName) ? dto.name : info.userName;

            // IsUserInClan is true only for a non-empty clanId. AvatarUrl is left unset here.
            return new PlayerProfileModel
            {
                Name = name,
                AvatarName = info?.imageIdx,
                IsUserInClan = !string.IsNullOrEmpty(clan?.clanId),
                LoginMode = loginMode,
                SubFeatures = subFeatures.Select(s => BuildSubFeature(s, name, clan)).ToList()
            };
        }

        private PlayerProfileFeatureShortModel BuildSubFeature(PlayerProfileSubFeatureDto dto, string userName,
            PlayerProfileClanInfoDto clan)
        {
            // Cast throws if an entry is not a PlayerProfileDetailsDataSourceDto, and nothing here
            // catches that exception, so it leaves Build.
            var data = (dto.info?.aggregate ?? new List<PlayerProfileDetailsSourceDto>())
                .Cast<PlayerProfileDetailsDataSourceDto>().ToList();
            // Names are parsed ignoring case; a null, empty or unknown position gives Center.
            var position = Enum.TryParse(dto.position, true, out PlayerProfileFeaturePosition parsed)
                ? parsed
                : PlayerProfileFeaturePosition.Center;

            // Names are compared exactly, case included. If two facades share a name, the first
            // registered wins.
            var facade = _subFeatureFacades.FirstOrDefault(f => f.SubFeatureName == dto.name);
            if (facade != null)
            {
                return new PlayerProfileFeatureShortModel
                {
                    Type = facade.Type,
                    Position = position,
                    Priority = dto.priority,
                    HasFeaturePage = true,
                    Info = facade.Build(data)
                };
            }

            var type = FeatureType(dto.name);
            return new PlayerProfileFeatureShortModel
            {
                Type = type,
                Position = position,
                Priority = dto.priority,
                Info = HomeItem(type, userName, clan)
            };
        }

        private static PlayerProfileFeatureType FeatureType(string name)
        {
            // Underscores and hyphens are dropped before a case-insensitive match on the enum
            // names. For example, "contact_support" becomes "contactsupport" and matches
            // ContactSupport. No match gives the enum's zero value.
            var key = (name ?? string.Empty).Replace("_", string.Empty).Replace("-", string.Empty);
            return Enum.GetValues(typeof(PlayerProfileFeatureType)).Cast<PlayerProfileFeatureType>()
                .FirstOrDefault(t => string.Equals(t.ToString(), key, StringComparison.OrdinalIgnoreCase));
        }

        private static PlayerProfileFeatureShortModelBase HomeItem(PlayerProfileFeatureType type, string userName,
            PlayerProfileClanInfoDto clan)
        {
            switch (type)
            {
                case PlayerProfileFeatureType.ContactSupport:
                    return new ContactSupportModel();
                case PlayerProfileFeatureType.FacebookConnect:
                    return new FacebookConnectModel();
                case PlayerProfileFeatureType.Notifications:
                    return new NotificationsViewModel();
                case PlayerProfileFeatureType.InnerCircle:
                    return new InnerCircleBenefitsModel();
                case PlayerProfileFeatureType.ProfileData:
                    // Without clan data the clan name is null.
                    return new PlayerProfileDataModel(userName, clan?.name);
                default:
                    // Every other type shares the one Empty instance.
                    return PlayerProfileFeatureShortModelBase.Empty;
            }
        }

        /// <summary>
        /// The as-cast skips any entry of the source whose data is another type. So the first entry
        /// of type T wins, even when it is not the source's first entry.
        /// </summary>
        private static T Data<T>(IEnumerable<PlayerProfileDetailsSourceDto> data, string source) where T : class =>
            data.Where(d => d.source == source).Select(d => d.data as T).FirstOrDefault(d => d != null);
    }
}
