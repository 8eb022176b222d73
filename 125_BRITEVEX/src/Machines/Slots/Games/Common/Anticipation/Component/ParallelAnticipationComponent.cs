/*
 * Spreads reel anticipation over separate animation channels, one per reel and engine pair, while
 * Prepare animation, Start Set and End Set stay on the shared channel. Every reel channel used is
 * remembered. Those channels are stopped when a new request starts and before ClearAssets queues
 * End Set. Skipping after an immediate stop follows the base ShouldBeSkipped rule.
 */
using System.Collections.Generic;
using Monosyne.Events;
using BRITEVEX.AnimationPlayer.Types;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using SeriesActionBuilder = BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.SeriesActionBuilder;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component
{
    public class ParallelAnticipationComponent : AnticipationComponent
    {
        private const string ReelAnticipationChannelIdPattern = "ReelAnticipationChannelId{0}";
        /// <summary>
        /// Distinct reel channel ids seen so far; it is never cleared, so it lists every channel
        /// this component has used.
        /// </summary>
        private readonly List<string> _channels;
        
        public ParallelAnticipationComponent(AnimationPlayerComponent animationPlayerComponent, ReelEngineComponent reelEngineComponent, 
            ArtEngineComponent artMainEngineComponent = null)
            : base(animationPlayerComponent, reelEngineComponent, artMainEngineComponent)
        {
            _channels = new List<string>();
        }
        
        /// <summary>
        /// Same steps as the base: marks End Set as due, then plays Prepare animation followed by
        /// Start Set on the shared channel.
        /// </summary>
        protected override void PrepareAnticipation()
        {
            ShouldClearAssets = true;
            
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder(2);
            actionBuilder.Add(FeaturesEventDto.GetAnimationById(AnticipationFeatureId, PrepareAnimationEvent));
            actionBuilder.Add(FeaturesEventDto.GetAnimationById(AnticipationFeatureId, StartSetEvent));
            AnimationPlayer.AddInChannel(AnticipationChannelId, actionBuilder.Build());
            AnimationPlayer.PlayChannel(AnticipationChannelId);
        }

        protected override void PlayReelAnticipationAnimation(int engineIndex, int reel, ReelEventTrigger reelEventTrigger)
        {
            if (ShouldBeSkipped())
            {
                return;
            }
			// Keyed by engine and reel, so the same reel index on different engines gets its own channel.
			string channelId = GetChannelIdForReel(reel) + "_" + engineIndex;
            // For example, reel 2 on engine 1 gives "ReelAnticipationChannelId2_1"; the Contains
            // check keeps duplicates out of the list.
            if (!_channels.Contains(channelId))
            {
	            _channels.Add(channelId);
            }
            
            var action = GetAnticipationAction(engineIndex, reel, reelEventTrigger);
            AnimationPlayer.AddInChannel(channelId, action);
            AnimationPlayer.PlayChannel(channelId);
        }
        
        /// <summary>
        /// Stops the shared channel, then every recorded reel channel that is still playing.
        /// </summary>
        protected override void IdleToMakeRequest(Event e)
        {
            var channelStateAnticipation = AnimationPlayer.GetChannelState(AnticipationChannelId).Status;
            if(channelStateAnticipation == ChannelStatus.Playing)
            {
                AnimationPlayer.StopChannel(AnticipationChannelId);
            }
            StopReelChannels();
        }

	    private void StopReelChannels()
	    {
		    foreach (var reelChannel in _channels)
		    {
			    var channelStateAnticipation = AnimationPlayer.GetChannelState(reelChannel).Status;
			    if(channelStateAnticipation == ChannelStatus.Playing)
			    {
				    AnimationPlayer.StopChannel(reelChannel);
			    }
		    }
	    }

	    protected override void ClearAssets()
	    {
		    // Reel channels are stopped before End Set is queued, so per-reel animations don't go
		    // on after the set ends.
		    StopReelChannels();
		    var handler = FeaturesEventDto.GetAnimationById(AnticipationFeatureId, EndSetEvent);
		    AnimationPlayer.AddInChannel(AnticipationChannelId, handler);
		    AnimationPlayer.PlayChannel(AnticipationChannelId);
	    }
		
		private static string GetChannelIdForReel(int reelIndex)
		{
			return string.Format(ReelAnticipationChannelIdPattern, reelIndex);
		}
    }
}
