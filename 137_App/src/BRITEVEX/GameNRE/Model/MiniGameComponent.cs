// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MiniGameComponent is used here but not held by this program.
// The slot's bonus mini-games (the dice and wheel bonus components, 429/442/452/503's bonuses): a set added by AddBonus is
// played when the slot dispatches StartMiniGameEvent of its id (SlotCompositeController sends 0 for a bonus that no mini-game
// table holds; WheelBonusGameSlotComponent on "StartBonusGameRequest"). It runs in MinigameCore's MiniGameController on the
// slot's popups scene, its actions built by SlotActionFactoryContainerProvider with the sector wheels configured. Its server
// calls are the machine's bonus calls as BonusGameController and the art engine's RequestStartBonusGameExec and
// RequestClickBonusItemExec make them: started in the spin's bonus room, each pick sent with the started bonus's unique id, a
// closed bonus's coin win put on the balance as a delta still to show. Once it has ended, BonusGameEndedEvent goes down the
// slot with the last answer's total win, as ArtEngineComponent.EndBonusGame sends it. NeedCorrectContainerPosition and NeedUseShadowBehavior are only held: no caller
// shows what they change.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Controller;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;
using Core.Controllers.Infra.Events;
using SF.Common.Utils;

namespace BRITEVEX.GameNRE.Model
{
    public partial class MiniGameComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        private readonly global::BRITEVEX.Machines.Networking.API.IGameApi _gameApi;
        private readonly global::BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent _animationPlayerComponent;
        private readonly global::EventBus.IEventBusPublisher _eventBusPublisher;
        private readonly global::BRITEVEX.AnimationBuilder.Contracts.IReelEngine _reelEngine;
        private readonly global::BRITEVEX.AnimationBuilder.Contracts.IPositionOnReelsProvider _positionOnReelsProvider;
        private readonly Dictionary<int, Func<IMiniGameContainer<CommonResponse, CommonResponse>>> _bonuses = new Dictionary<int, Func<IMiniGameContainer<CommonResponse, CommonResponse>>>();
        private Dictionary<string, global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.ISectorWheelRotationAnimationFactory> _sectorWheelRotationAnimationProvider;

        public MiniGameComponent() { }
        public virtual void AddBonus<TStartModel, TClickModel>(MiniGameSet<CommonResponse, CommonResponse, TStartModel, TClickModel> bonus)
            where TStartModel : IMiniGameStartModel where TClickModel : IMiniGameClickModel
        {
            _bonuses[bonus.MiniGameId] = () => new MiniGameContainer<CommonResponse, CommonResponse, TStartModel, TClickModel>(bonus);
        }
        public virtual void AddSectorWheelConfiguration(global::System.Collections.Generic.Dictionary<string, global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.ISectorWheelRotationAnimationFactory> sectorWheelRotationAnimationProvider) { _sectorWheelRotationAnimationProvider = sectorWheelRotationAnimationProvider; }
        public MiniGameComponent(global::BRITEVEX.Machines.Networking.API.IGameApi gameApi, global::BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayerComponent, global::EventBus.IEventBusPublisher eventBusPublisher, global::SF.Common.Utils.IExecutionStrategies executionStrategies, global::BRITEVEX.Machines.MachinesExecutionStrategies machinesExecutionStrategies, global::BRITEVEX.Machines.MachinesEventAggregator eventAggregator, global::BRITEVEX.Machines.Resources.MachinesResourceFactory resourceFactory, global::ContentSystem.Scenes.IMultiPathResolver multiPathResolver, global::BRITEVEX.AnimationBuilder.Contracts.IReelEngine reelEngine, global::BRITEVEX.AnimationBuilder.Contracts.IPositionOnReelsProvider positionOnReelsProvider, global::BRITEVEX.AutofacExtensions.Factories.IControllerFactory controllerContext)
        {
            _gameApi = gameApi;
            _animationPlayerComponent = animationPlayerComponent;
            _eventBusPublisher = eventBusPublisher;
            _reelEngine = reelEngine;
            _positionOnReelsProvider = positionOnReelsProvider;
        }
        public virtual bool NeedCorrectContainerPosition { get; set; }
        public virtual bool NeedUseShadowBehavior { get; set; }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is StartMiniGameEvent start && _bonuses.TryGetValue(start.BonusGameId, out var bonus))
            {
                PlayBonus(bonus());
                return false;
            }

            return base.HandleEvent(e);
        }

        private async void PlayBonus(IMiniGameContainer<CommonResponse, CommonResponse> container)
        {
            container.SetActionFactoryContainerProvider(new SlotActionFactoryContainerProvider(_eventBusPublisher,
                GameEnvironment.SlotEventDispatcher, _positionOnReelsProvider, _reelEngine, _sectorWheelRotationAnimationProvider));
            var api = new BonusApi(this);
            var controller = new MiniGameController<CommonResponse, CommonResponse>(SceneFactory, api, _animationPlayerComponent.AnimationPlayer, container);
            controller.SetCanvas(Scenes.PopupsScene);
            AddController(controller);
            try
            {
                await controller.Result;
            }
            catch (Exception)
            {
                // A failed round ends as the art engine's does: with the last answer it had (none: no win).
            }

            if (!IsControllerAlive)
                return;

            RemoveController(controller);
            var response = api.LastResponse;
            Parent.DispatchDivingEvent(new BonusGameEndedEvent(GameId, response?.totalWin ?? 0, response?.GetWinType() ?? WinType.Normal,
                response, null, StopToken));
        }

        /// <summary>The bonus game's calls: its start in the spin's bonus room, each pick with the started bonus's id.</summary>
        private class BonusApi : IMiniGameApi<CommonResponse, CommonResponse>
        {
            private readonly MiniGameComponent _component;

            public BonusApi(MiniGameComponent component)
            {
                _component = component;
            }

            public CommonResponse LastResponse { get; private set; }

            public async Task<CommonResponse> StartMiniGameRequest() =>
                LastResponse = await _component._gameApi.StartBonusGame(_component.GameId, _component.CurrentResponse.BonusChoosenRoom);

            public async Task<CommonResponse> MiniGameActionRequest(int userChoice)
            {
                var response = LastResponse = await _component._gameApi.BonusChoose(_component.GameId, userChoice, LastResponse.bonusUniqueId);
                if (response != null && response.GetState() == BonusState.Closed && !response.totalWin.IsInsignificant()
                    && (!response.IsOld || response.bonusWinType == (int)BonusGameController.BonusWinType.Coins))
                {
                    var balance = _component.Scope.Resolve<IBalanceProvider>().Balance;
                    balance.SetRealBalanceSilent(balance.RealBalance + response.totalWin, response.totalWin);
                }

                return response;
            }
        }
    }
}
