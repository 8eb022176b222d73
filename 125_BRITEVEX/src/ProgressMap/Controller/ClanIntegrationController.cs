/*
 * Fetches the player's compact clan model when the clans phase 2 feature is enabled, then puts an
 * IClanPresenter into a loading, not-responding, not-in-clan or clan-data state. When the player
 * has clan users, the map service turns the clan model into a MapClanModel, which is shown and
 * cached. A later clan item click then builds one user info item per member at that position and
 * adds them to the presenter before the list is shown. After each await the code checks
 * IsControllerAlive before touching the presenter. The not-in-clan state gets a callback that
 * closes the presenter and runs the join/invite command.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Log;
using Autofac;
using ContentSystem.API.Model;
using Core.Controller.Controller;
using EventBus;
using EventBus.Context;
using Monosyne.Content;
using SF.Common.Controllers.Infra;
using BRITEVEX.Clans.API.InviteJoin;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.ProgressMap.Model;
using BRITEVEX.ProgressMap.Registration;
using BRITEVEX.ProgressMap.Service;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ProgressMap.Controller
{
    public class ClanIntegrationController:ControllerBase
    {
        /// <summary>
        /// Item type passed to GetClanInfo when the clan data for the map is requested.
        /// </summary>
        private const string MapClanItemType = "PATH";

        private readonly IClanUserInfoResourceProvider _userInfoResourceProvider;
        private readonly ICompactClanService _clanService;
        private readonly IProgressMapService _mapService;
        private readonly IClanPresenter _presenter;
        private readonly IFeatureProvider _featureProvider;
        private readonly int _skinId;

        /// <summary>
        /// Set only after a non-empty MapClanModel has been shown; ProcessUserListInTheClan reads
        /// it.
        /// </summary>
        private MapClanModel _cacheModel;
        private readonly IShowClanJoinInviteCommand _showClanJoinInviteCommand;
        private readonly IEventBusPublisher _publisher;

        public ClanIntegrationController(Parameters parameters, ClanUserInfoListActivator activator,
            ICompactClanService clanService, IProgressMapService mapService,
            IFeatureProvider featureProvider, IShowClanJoinInviteCommand showClanJoinInviteCommand, IEventBusPublisher publisher)
        {
            _clanService = clanService;
            _mapService = mapService;
            _featureProvider = featureProvider;
            _presenter = parameters.Presenter;
            _skinId = parameters.SkinId;
            // The skin id is cast to MapPopupKind to pick the user info resource provider for this
            // skin.
            _userInfoResourceProvider = activator.Activator.Invoke((MapPopupKind)_skinId);
            _showClanJoinInviteCommand = showClanJoinInviteCommand;
            _publisher = publisher;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// When the feature is off, nothing is shown on the presenter, not even the loading state.
        /// </summary>
        protected override async void OnStart()
        {
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.CLANS_PHASE_2))
            {
                await ProcessClans();
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        private async Task ProcessClans()
        {
            _presenter.ShowLoading();

            CompactClanModel clanModel = await _clanService.GetCompactClanModel(_presenter.GetAvatarSize());
            // The controller may have been stopped while the request was pending; this check keeps
            // a stopped controller from updating the presenter.
            if (IsControllerAlive)
            {
                // Order matters: a model with users is handled first, so the WithError sentinel is
                // compared only when the user list is empty, and any other empty model means the
                // player is not in a clan.
                if (clanModel.Users.Any())
                    await ProcessUserInTheClan(clanModel);
                else if (clanModel == CompactClanModel.WithError)
                    _presenter.ShowNotResponding();
                else
                    _presenter.ShowNotInTheClan(OpenClanArena);
            }
        }

        /// <summary>
        /// Passed to ShowNotInTheClan. It closes the presenter first, awaits the join/invite
        /// command run on the grandparent controller, then publishes OpenProgressMapInfo with the
        /// skin id.
        /// </summary>
        private async void OpenClanArena()
        {
            _presenter.Close();
            await _showClanJoinInviteCommand.Execute(Parent.Parent,true);
            _publisher.Publish("BRITEVEX.ProgressMap", "OpenProgressMapInfo", _skinId);
        }

        private async Task ProcessUserInTheClan(CompactClanModel clanModel)
        {
            MapClanModel model = await _mapService.GetClanInfo(clanModel, _skinId, MapClanItemType, MapClanRewardType.None);
            if (IsControllerAlive)
            {
                if (model != MapClanModel.Empty)
                {
                    _presenter.SetClanData(model);
                    // The click handler is attached in the same step that sets _cacheModel, so a
                    // click handled here always finds the cached model set.
                    _presenter.ClanItemClick += ProcessUserListInTheClan;
                    _cacheModel = model;
                }
                else
                    _presenter.ShowNotResponding();
            }
        }

        private async void ProcessUserListInTheClan(int position)
        {
            // Position indexes ClanMembers, and each entry is itself a collection of members.
            var clanMember = _cacheModel.ClanMembers[position];
            foreach (ClanMemberModel user in clanMember)
            {
                // Items are created one at a time and awaited, so members are added in collection
                // order; StopToken is passed so creation can be cancelled when the controller
                // stops.
                ClanUserInfoBase presenterBase = await _userInfoResourceProvider.CreateUserInfoItem(StopToken);
                if (!IsControllerAlive)
                    return;
                presenterBase.SetUserData(user);
                _presenter.AddClanUserInfo(presenterBase);
            }
            // The list is shown only after every member item for that position has been added.
            _presenter.ShowClanUserList(position);
        }

        public class Parameters
        {
            public readonly IClanPresenter Presenter;
            public readonly int SkinId;

            public Parameters(IClanPresenter presenter, int skinId)
            {
                Presenter = presenter;
                SkinId = skinId;
            }
        }
    }
}
