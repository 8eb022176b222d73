/*
 * Exposes icon operations for a slot with several reel engines, one engine per game field: reading
 * an icon's world position, toggling its visibility, changing its drawn icon, and playing or
 * stopping its animation. Each call indexes DefaultMultiEngineReelEngineComponent.ReelEngines by
 * gameFieldIndex and acts on the entity that stopped at the given reel and line. World positions
 * come from a PositionOnReelsDto captured when a SlotStateInitEvent passes through HandleEvent.
 * Animations run on named channels of the animation player component.
 */
using ApiCommunication.SlotomaniaClient.Dto.V1;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Entities;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using IExecutionToken = BRITEVEX.AnimationBuilder.Contracts.IExecutionToken;
using ExecutionToken = BRITEVEX.Machines.Slots.Games.Common.Features.ExecutionToken;

namespace BRITEVEX.Machines.Slots.Components
{
    public class ReelEngineBridgeComponent : SlotComponentBase, IPositionOnReelsProvider, IReelEngine
    {
        private readonly DefaultMultiEngineReelEngineComponent _multiEngineReelEngineComponent;
        private readonly IChannelControllable _animationPlayer;
        
        /// <summary>
        /// Set only from SlotStateInitEvent, so GetWorldPosition depends on that event having been
        /// handled first.
        /// </summary>
        private PositionOnReelsDto _positionOnReelsDto;

        public ReelEngineBridgeComponent(
            AnimationPlayerComponent animationPlayerComponent,
            DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent)
        {
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        public Vector2D GetWorldPosition(int gameFieldIndex, int reelIndex, int lineIndex)
        {
            return _positionOnReelsDto
                .GetPositionOnReelsEngineDto(gameFieldIndex)
                .GetWorldPositionOnReels(reelIndex, lineIndex);
        }

        public void SetIconVisibility(int gameFieldIndex, int reelIndex, int lineIndex, bool isVisible)
        {
            var entity = _multiEngineReelEngineComponent.ReelEngines[gameFieldIndex]
                .GetStopedEntity(reelIndex, lineIndex);
            _multiEngineReelEngineComponent.ReelEngines[gameFieldIndex].SetVisible(entity, isVisible);
        }

        public void SetIconDrawId(int gameFieldIndex, int reelIndex, int lineIndex, int iconDrawId)
        {
            // Looks up which entity component slot holds the drawable index in this engine, then
            // writes iconDrawId into that slot on the stopped entity.
            var drawableIndex = _multiEngineReelEngineComponent.ReelEngines[gameFieldIndex].EntitiesEngine
                .GetComponentIndex(global::ReelsEngine.Components.ComponentNames.DrawableIndex);
            var entity = _multiEngineReelEngineComponent.ReelEngines[gameFieldIndex]
                .GetStopedEntity(reelIndex, lineIndex);
            Monosyne.Ext.TypeExtensions.TrySetEntityIndex(entity, drawableIndex, iconDrawId);
        }

        public IExecutionToken PlayIconAnimation(int gameFieldIndex, int reelIndex, int lineIndex, string animationName = "")
        {
            var drawableIndex = _multiEngineReelEngineComponent.ReelEngines[gameFieldIndex].EntitiesEngine
                .GetComponentIndex(global::ReelsEngine.Components.ComponentNames.DrawableIndex);
            var battleIcon = _multiEngineReelEngineComponent.ReelEngines[gameFieldIndex]
                .GetStopedEntity(reelIndex, lineIndex);
            var executionToken = new ExecutionToken();
            var animationKey =
                $"IconAnimation:GameField_{gameFieldIndex}_ReelIndex_{reelIndex}_LineIndex_{lineIndex}_AnimationName_{animationName}";
            // The icon animation uses the entity's current drawable index. The trailing
            // FuncIntervalAction sets IsReady on the returned token when the series reaches it.
            _animationPlayer.AddInChannel(animationKey,
                new SeriesAction(
                    new PlayIconAnimationAction(_multiEngineReelEngineComponent.ReelEngines[gameFieldIndex],
                        new IconLocation(gameFieldIndex, reelIndex, lineIndex),
                        battleIcon.Get<int>(drawableIndex),
                        animationName),
                    new FuncIntervalAction(() => { executionToken.IsReady = true; }, runIfStopped: true))
            );
            _animationPlayer.PlayChannel(animationKey);
            return executionToken;
        }

        public void StopIconAnimation(int gameFieldIndex, int reelIndex, int lineIndex, string animationName = "")
        {
            var animationKey =
                $"IconAnimation:GameField_{gameFieldIndex}_ReelIndex_{reelIndex}_LineIndex_{lineIndex}_AnimationName_{animationName}";
            _animationPlayer.StopChannel(animationKey);
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent slotStateInitEvent)
            {
                // Keeps the latest positions and still passes the event on to the base handler.
                _positionOnReelsDto = slotStateInitEvent.PositionOnReelsDto;
            }
            return base.HandleEvent(e);
        }
    }
}
