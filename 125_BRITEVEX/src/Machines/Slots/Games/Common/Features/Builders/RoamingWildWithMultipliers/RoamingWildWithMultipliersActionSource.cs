/*
 * Supplies real behaviour for the base roaming-wild hooks. Each moving wild switches to a
 * roaming-effect state, with its multiplier shown as text when above 1, while the shared render
 * target waits for its "show" state. After a configurable delay, the wild node moves to the
 * destination cell's world position over a configurable duration. The moving sound plays through
 * states on a fixed node and stops by returning that node to "default". Reset returns both the
 * wild and the render target to "default", and draw order is applied as a single-call action
 * during setup.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationActions.Transform;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.RoamingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.RoamingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.RoamingWildWithMultipliers
{
	public class RoamingWildWithMultipliersActionSource : RoamingWildActionSource
	{
		private readonly int _iconMovingDuration;
		private readonly int _delayBeforeIconMove;
		private readonly int _lastDestinationDeltaPosition;
		private readonly string _roamingFeatureHolder;
		private readonly string _roamingWildStopSoundId;

		/// <summary>
		/// The defaults are 1650, 200 and 300 in the units that DelayAction and MoveAction take. An
		/// empty stop-sound id turns off the stop sound.
		/// </summary>
		public RoamingWildWithMultipliersActionSource(string roamingFeatureHolder, int iconMovingDuration = 1650, int delayBeforeIconMove = 200, int lastDestinationDeltaPosition = 300, string roamingWildStopSoundId = "")
		{
			_iconMovingDuration = iconMovingDuration;
			_delayBeforeIconMove = delayBeforeIconMove;
			_roamingFeatureHolder = roamingFeatureHolder;
			_roamingWildStopSoundId = roamingWildStopSoundId;
			_lastDestinationDeltaPosition = lastDestinationDeltaPosition;
		}

		protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
		{
			// Replaces the base "holder_feature" lookup with the configured holder id.
			FeatureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>(_roamingFeatureHolder);
		}
		
		protected override AbstractIntervalAction SetIconToInitialPositionAction(AbstractNode iconSo, IIconLocation position, PositionOnReelsEngineDto positionOnReelsEngineDto)
		{
			return new ChangePositionOnReelAction(positionOnReelsEngineDto, position.ReelIndex, position.LineIndex, () => iconSo, true);
		}
		
		protected override AbstractIntervalAction GetWildMovingAnimation(AbstractNode root, PositionOnReelsEngineDto positionOnReelsEngineDto, IIconLocation fromPosition, IIconLocation toPosition, int multiplier)
		{
			var wildFrom = GetRoamingWildSceneObject(fromPosition, root);
			// Every wild resolves the same "render" child of the shared render-target node. The
			// cast throws if that child is not a ControlNode.
			var renderTarget = (ControlNode)root.FindById<RenderTargetNode>(RoamingWildWithMultipliersConstants.RtWildRoamingEffectId).FindById("render");
			var destPosite = GetDestinationSceneObject(positionOnReelsEngineDto, toPosition);
			// The show effect runs alongside the delay and then the move, so the action lasts as
			// long as the longer branch. With the defaults, the move ends at 200 + 1650 = 1850.
			return new ParallelInterval(
				ShowRoamingWild(wildFrom, renderTarget, multiplier),
				new SeriesAction (
					new DelayAction(_delayBeforeIconMove),
					new MoveAction(wildFrom, destPosite, _iconMovingDuration)
				)
			);
		}

		protected override AbstractIntervalAction ResetRoamingWildsAnimation(AbstractNode root, IIconLocation fromPosition)
		{
			var wildFrom = GetRoamingWildSceneObject(fromPosition, root);
			var renderTarget = (ControlNode)root.FindById<RenderTargetNode>(RoamingWildWithMultipliersConstants.RtWildRoamingEffectId).FindById("render");
			var result = ParallelActionBuilder.CreateActionBuilder();
			result.Add(
				HideRoamingWild(wildFrom, renderTarget)
			);
			return result.Build();
		}
		
		protected override AbstractIntervalAction GetPlaySoundWildMoving(AbstractNode root)
		{
			var soundShipMoving = root.FindById<ControlNode>(RoamingWildWithMultipliersConstants.SoundShipMoving);
			return new PlaySoundViaStatesAction("play", "default", () => soundShipMoving, loop:false, startFromZeroTime:false, delay:"0");
		}
		
		protected override AbstractIntervalAction GetStopSoundWildMoving(AbstractNode root)
		{
			var soundShipMoving = root.FindById<ControlNode>(RoamingWildWithMultipliersConstants.SoundShipMoving);
			// shouldWait false means this state change does not wait for the state to be reached
			// before the action ends.
			return new ChangeStateAction("default", () => soundShipMoving.StateMachine, shouldWait: false);
		}

		protected override AbstractIntervalAction GetPlaySoundWildStop(AbstractNode root)
		{
			// An empty id skips the node lookup and yields a zero-length action.
			if (_roamingWildStopSoundId == string.Empty)
			{
				return new EmptyIntervalAction(0);
			}
			var soundShipStop = root.FindById<ControlNode>(_roamingWildStopSoundId);
			return new PlaySoundViaStatesAction("play", "default", () => soundShipStop,false, false, delay: "0");
		}
		
		private Vector2D GetDestinationSceneObject(PositionOnReelsEngineDto positionOnReelsEngineDto, IIconLocation destPosition)
		{
			Vector2D destPos;
			// A negative reel index comes from a -1 move target. The target uses the cell on reel
			// LastValidReelPosition at the same line and subtracts the offset from X. For example,
			// X 500 with the default offset gives 200.
			if (destPosition.ReelIndex < 0)
			{
				destPos =
					positionOnReelsEngineDto.GetWorldPositionOnReels(RoamingWildWithMultipliersConstants.LastValidReelPosition, destPosition.LineIndex);
				destPos.X -= _lastDestinationDeltaPosition;
			}
			else
			{
				destPos = positionOnReelsEngineDto.GetWorldPositionOnReels(destPosition.ReelIndex, destPosition.LineIndex);
			}
			return destPos;
		}
		
		private AbstractIntervalAction ShowRoamingWild(ControlNode roamingWild, ControlNode renderTarget, int multiplier)
		{
			// A multiplier of 1 or less uses the plain effect state and leaves the text unchanged.
			if(multiplier > 1)
			{
				return new ParallelInterval(
						 new ChangeTextAction(multiplier.ToString(), () => roamingWild)
						,new ChangeStateAction(RoamingWildWithMultipliersConstants.WildIconRoamingEffectMultiplierStateId, () => roamingWild.StateMachine)
						,new WaitStateAction("show", () => renderTarget.StateMachine)
				);
			}
			return new ParallelInterval(
				 new ChangeStateAction(RoamingWildWithMultipliersConstants.WildIconRoamingEffectStateId, () => roamingWild.StateMachine)
				,new WaitStateAction("show", () => renderTarget.StateMachine)
			);
		}

		private AbstractIntervalAction HideRoamingWild(ControlNode roamingWild, ControlNode renderTarget)
		{
			return new ParallelInterval(
				 new ChangeStateAction("default", () => roamingWild.StateMachine)
				,new ChangeStateAction("default", () => renderTarget.StateMachine)
			);
		}
		
		protected override AbstractIntervalAction SetDrawOrderAction(AbstractNode iconSo, MoveIconInfo iconInfo)
		{
			// singleCall runs SetDrawOrder once, during Show's setup phase, before any wild moves.
			return new FuncIntervalAction(() => SetDrawOrder(iconSo, iconInfo), singleCall: true);
		}
	}
}
