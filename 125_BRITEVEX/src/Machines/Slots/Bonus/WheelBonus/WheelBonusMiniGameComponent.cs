/*
 * Wires the wheel bonus into the mini game framework. The constructor passes its services to
 * MiniGameComponent, then registers one bonus set under id 0. That set joins the scene path, the
 * parsed resource mapping, a new data builder, action builder and input processor. Finally it adds
 * the wheel's sector rotation configuration.
 */
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus
{
	public class WheelBonusMiniGameComponent : MiniGameComponent
	{
		public WheelBonusMiniGameComponent(IGameApi gameApi, 
			AnimationPlayerComponent animationPlayerComponent, 
			IEventBusPublisher eventBusPublisher, 
			IExecutionStrategies executionStrategies,
			MachinesExecutionStrategies machinesExecutionStrategies, 
			MachinesEventAggregator eventAggregator,
			MachinesResourceFactory resourceFactory, 
			IMultiPathResolver multiPathResolver, 
			IReelEngine reelEngine, 
			IPositionOnReelsProvider positionOnReelsProvider,
			IControllerFactory controllerContext,
			DataBuilder mainBuilder = null) 
			: base(gameApi, animationPlayerComponent, eventBusPublisher, executionStrategies, 
			machinesExecutionStrategies, eventAggregator, resourceFactory, multiPathResolver,
			reelEngine, positionOnReelsProvider, controllerContext)
		{

			NeedUseShadowBehavior = true;
			// mainBuilder defaults to null and goes straight to WheelBonusGameDataBuilder, which
			// calls it only when a jackpot sector is won. A jackpot win without a builder reaches
			// that call with null.
			AddBonus(new MiniGameSet<CommonResponse, CommonResponse, WheelBonusGameStartModel, WheelBonusGameClickModel>(
				0,
				WheelBonusGameConstants.BonusResourcePaths,
				ResourceMappingUtils.ParseDictionary(WheelBonusGameConstants.ResourceMapping),
				new WheelBonusGameDataBuilder(mainBuilder),
				new WheelBonusGameActionBuilder(),
				new WheelBonusGameInputProcessor()));
			// The rotation factories are keyed by WheelId, so the wheel element must exist in the
			// resource mapping registered above.
			AddSectorWheelConfiguration(WheelBonusGameConstants.SectorWheelRotationAnimationProvider);
		}
	}
}
