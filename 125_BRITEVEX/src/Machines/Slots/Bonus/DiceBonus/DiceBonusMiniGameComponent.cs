/*
 * Registers the dice bonus with the shared minigame component by bundling its scene resource,
 * parsed resource mapping, data builder, action builder and input processor into one MiniGameSet.
 * The base class receives all injected services unchanged; this class only sets two behavior flags
 * and adds the bonus.
 */
using SF.Common.Utils;
using ContentSystem.Scenes;
using EventBus;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders.ResourceExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto;

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus
{
    public class DiceBonusMiniGameComponent : MiniGameComponent
    {
        public DiceBonusMiniGameComponent(
            IGameApi gameApi,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusPublisher eventBusPublisher,
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies,
            MachinesEventAggregator eventAggregator,
            MachinesResourceFactory resourceFactory,
            IMultiPathResolver multiPathResolver,
            IReelEngine reelEngine,
            IPositionOnReelsProvider positionOnReelsProvider,
            IControllerFactory controllerContext, DataBuilder mainBuilder = null)
            : base(
                gameApi,
                animationPlayerComponent,
                eventBusPublisher,
                executionStrategies,
                machinesExecutionStrategies,
                eventAggregator,
                resourceFactory,
                multiPathResolver,
                reelEngine,
                positionOnReelsProvider,
                controllerContext)
        {
            // These flags are read by the base MiniGameComponent and are set before AddBonus runs.
            NeedCorrectContainerPosition = true;
            NeedUseShadowBehavior = true;

            // The data builder gets 8 dice, matching DiceBonusGameConstants.DiceCount, plus
            // mainBuilder, which defaults to null when not supplied. Its state provider combines
            // BonusItemInfoStateStartPredicate and MiniGameRestoreStatePredicate. The one-click
            // input processor gets the btn_item_{0} pattern (the same as RollButtonIdPattern), the
            // root id and the interact_item_{0} pattern.
            AddBonus(new MiniGameSet<
                    CommonResponse,
                    CommonResponse,
                    DiceBonusStartModel,
                    DiceBonusClickModel>(
                   0,
                   new[] {DiceBonusGameConstants.BonusResourcePath},
                   ResourceMappingUtils.ParseDictionary(DiceBonusGameConstants.ResourceMapping),
                   new DiceBonusGameDataBuilder(new MiniGameDefaultBonusStateProvider(
                           new BonusItemInfoStateStartPredicate(),
                           new MiniGameRestoreStatePredicate()), 8, mainBuilder),
                       new DiceBonusGameActionBuilder(),
                       new MiniGameOneClickInputProcessor<
                           DiceBonusStartModel,
                           DiceBonusClickModel>("btn_item_{0}", DiceBonusGameConstants.RootId, "interact_item_{0}")));
        }
    }
}
