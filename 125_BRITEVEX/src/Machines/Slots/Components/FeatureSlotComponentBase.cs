/*
 * Keeps the latest feature data taken from incoming events. When a reel-engine event source and an
 * art engine are both present, it also plays the art engine's "ReelEngine.ReelStopped" animation
 * on the root scene at each reel stop.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FeatureSlotComponentBase : SlotComponentBase
    {
        protected FeaturesEventDto FeaturesEventDto;
        protected readonly BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent ArtMainEngine;
        protected IReelEngineEvent ReelEngineEvent;

        public FeatureSlotComponentBase(ReelEngineComponent reelEngineComponent, ArtEngineComponent artMainEngine)
        {
            // The `as` cast yields null when the component does not implement IReelEngineEvent,
            // and OnStart and OnStop then skip the subscription.
            ReelEngineEvent = reelEngineComponent as IReelEngineEvent;
            ArtMainEngine = artMainEngine;
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Each event goes to the command together with the previous DTO, and the result
            // replaces the field before base handling.
            FeaturesEventDto = new GetFeatureDtoFromEventCommand(e, FeaturesEventDto)
                .GetCommandResult<FeaturesEventDto>();

            return base.HandleEvent(e);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (ReelEngineEvent != null && ArtMainEngine != null)
            {
                ReelEngineEvent.ReelStopped += RunAnimation;
            }
        }

        protected override void OnStop()
        {
            if (ReelEngineEvent != null && ArtMainEngine != null)
            {
                ReelEngineEvent.ReelStopped -= RunAnimation;
            }
        }

        private void RunAnimation(EngineInfo engineInfo, int arg2)
        {
            // Both arguments are ignored; a new animation is built on each stop and started
            // without waiting for it.
            AbstractIntervalAction action = ArtMainEngine.BuildAnimation("ReelEngine.ReelStopped");
            GameEnvironment.RootScene.StartActionAsync(action);
        }
    }
}
