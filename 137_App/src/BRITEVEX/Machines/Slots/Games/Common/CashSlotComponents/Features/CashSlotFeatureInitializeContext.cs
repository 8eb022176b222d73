// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotFeatureInitializeContext
// is used here but not held by this program: the cash slots' feature initialize context, the multi-engine one with the game's id
// (what the cash slots' feature builder hands on; their data builders and action sources cast to it for the id and the root scene).
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotFeatureInitializeContext : MultiEngineFeatureInitializeContext
    {
        public CashSlotFeatureInitializeContext(int gameId, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
            IReadOnlyList<global::ReelsEngine.ReelEngine> reelEngines, IReadOnlyList<global::ReelsEngine.BaseGame.Config.IGameConfig> gameConfigs,
            IReadOnlyList<global::ReelsEngine.IIconModel> iconModels, IReadOnlyList<global::ReelsEngine.Lines.ILineModel> lineModels,
            IReadOnlyList<global::BRITEVEX.Machines.Slots.Info.SlotParams> slotsParams, IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsLinesObject> lineRenderObjects,
            IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> iconRenderObjects, global::Monosyne.Game game,
            global::BRITEVEX.Machines.Resources.MachinesUIFactory machinesUIFactory, global::BRITEVEX.Machines.Resources.MachinesSceneFactory sceneFactory,
            global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState, ContainerNode rootScene, ContainerNode sounds,
            ContainerNode featureTopMost, ContainerNode bottomPanelScene, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher,
            StartGameResponseEx startGameResponse, global::ReelsEngine.IReelSoundModel freeSpinSoundModel, global::ReelsEngine.IReelSoundModel regularSpinSoundModel,
            BetManager betManager, global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig,
            global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable animationPlayer,
            global::BRITEVEX.Machines.Slots.Games.Common.Features.MultiEngineFeatureBuilderComponent featureBuilder,
            global::BRITEVEX.Machines.UI.TickableObject tickableObject,
            global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionsRepositoryComponent,
            global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet totalBetComponent,
            global::BRITEVEX.Machines.Networking.Interfaces.IJackpot jackpotComponent, global::BRITEVEX.Shared.GameMode.OfflineModeOptions offlineModeOptions,
            global::EventBus.IEventBusPublisher eventBusPublisher,
            global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider framePulseProvider)
            : base(multiEngineResponseHolderComponent, reelEngines, gameConfigs, iconModels, lineModels, slotsParams, lineRenderObjects, iconRenderObjects, game,
                machinesUIFactory, sceneFactory, slotState, rootScene, sounds, featureTopMost, bottomPanelScene, slotEventDispatcher, startGameResponse,
                freeSpinSoundModel, regularSpinSoundModel, betManager, startGameConfig, animationPlayer, featureBuilder, tickableObject,
                promotionsRepositoryComponent, totalBetComponent, jackpotComponent, offlineModeOptions, eventBusPublisher, framePulseProvider)
        {
            GameId = gameId;
        }

        public virtual int GameId { get; set; }
    }
}
