/*
 * Runs anticipation for several game fields (engines) fed by a multi-engine reel engine, giving
 * each engine its own animation channel. It counts slots that accelerate and calls
 * StopAnticipation only when SlotsStopped events bring the count back to zero, so End Set waits
 * for every engine. All work is gated on the anticipation feature being available, and
 * AnticipationConfigs can limit which engines animate. Channel ids used during play are remembered
 * so they can be stopped before the next request.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Events;
using BRITEVEX.AnimationPlayer.Types;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using SeriesActionBuilder = BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.SeriesActionBuilder;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component
{
    public class MultiEngineAnticipationComponent : AnticipationComponent
    {
	    /// <summary>
	    /// When true, reel animations keep playing even when ShouldBeSkipped reports an immediate
	    /// stop.
	    /// </summary>
	    public bool KeepAnticipationAfterImmediatelyStopping;

		/// <summary>
		/// Null lets every engine animate; otherwise only engines whose GameFieldId is in the list
		/// animate, so an empty list disables all.
		/// </summary>
		public IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs;

        private const string EnginesAnticipationChannelIdPattern = "EnginesAnticipationChannelId{0}";

        private readonly List<string> _channels;
        private readonly MultiEngineReelEngineComponent _multiEngineReelEngineComponent;
        /// <summary>
        /// Raised by SlotsAccelerated and lowered by SlotsStopped. For example, two engines
        /// accelerate giving 2, the first stop gives 1 and nothing happens, and the second gives 0
        /// and anticipation stops.
        /// </summary>
        private int _spinningSlotsAmount;

        public MultiEngineAnticipationComponent(AnimationPlayer.AnimationPlayerComponent animationPlayerComponent, ReelEngineComponent reelEngineComponent, 
	        MultiEngineReelEngineComponent multiEngineReelEngineComponent, BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngineComponent = null) : base(animationPlayerComponent, reelEngineComponent, artMainEngineComponent)
        {
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
            _spinningSlotsAmount = 0;

            _channels = new List<string>();
        }

        /// <summary>
        /// Events come from the multi-engine component instead of the base reel engine, and
        /// SlotsStopped goes to the counting TryStopAnticipation.
        /// </summary>
        protected override void SubscribeOnReelEngineEvents()
        {
            _multiEngineReelEngineComponent.SlotsAccelerated += OnSlotsAccelerated;
            _multiEngineReelEngineComponent.ReelDirectionChanged += PlayReelAnticipationOnBounce;
            _multiEngineReelEngineComponent.ReelStopped += PlayReelAnticipationOnReelStopped;
            _multiEngineReelEngineComponent.SlotsStopped += TryStopAnticipation;
        }

        protected override void UnsubscribeOnReelEngineEvents()
        {
            _multiEngineReelEngineComponent.SlotsAccelerated -= OnSlotsAccelerated;
            _multiEngineReelEngineComponent.ReelDirectionChanged -= PlayReelAnticipationOnBounce;
            _multiEngineReelEngineComponent.ReelStopped -= PlayReelAnticipationOnReelStopped;
            _multiEngineReelEngineComponent.SlotsStopped -= TryStopAnticipation;
        }

        protected override void PrepareAnticipation()
	    {
		    if (FeaturesEventDto.GetFeatureBuilderInfo(AnticipationFeatureId).IsAvailable)
		    {
			    // Stops engine channels left from the last spin before the base queues Prepare
			    // animation and Start Set on the shared channel.
			    TryStopChannels();
			    base.PrepareAnticipation();
		    }
	    }

	    protected override void PlayReelAnticipationAnimation(int engineIndex, int reel,
            ReelEventTrigger reelEventTrigger)
        {
		    if (!FeaturesEventDto.GetFeatureBuilderInfo(AnticipationFeatureId).IsAvailable ||
		        !ShouldPlayOnEngine(engineIndex))
		    {
			    return;
		    }
			if (ShouldBeSkipped() && !KeepAnticipationAfterImmediatelyStopping)
			{
				return;
			}
            // For example, engine 2 maps to "EnginesAnticipationChannelId2"; the id is recorded
            // once so that TryStopChannels can reach it.
            string channelId = GetChannelIdForGameField(engineIndex);
            if (!_channels.Contains(channelId))
			{
				_channels.Add(channelId);
			}
			var action = GetAnticipationAction(engineIndex, reel, reelEventTrigger);
			AnimationPlayer.AddInChannel(channelId, action);
            AnimationPlayer.PlayChannel(channelId);
        }

        private bool ShouldPlayOnEngine(int engineIndex)
        {
	        return AnticipationConfigs == null || AnticipationConfigs.Any(c => c.GameFieldId == engineIndex);
        }

        /// <summary>
        /// Stops only the per-engine channels; the shared channel is left alone.
        /// </summary>
        protected override void IdleToMakeRequest(Event e)
		{
			TryStopChannels();
		}

        private void TryStopAnticipation(EngineInfo engineInfo)
        {
            // The decrement runs even when the feature is unavailable, keeping the count paired
            // with SlotsAccelerated.
            _spinningSlotsAmount--;

            if (_spinningSlotsAmount == 0 && FeaturesEventDto.GetFeatureBuilderInfo(AnticipationFeatureId).IsAvailable)
            {
                StopAnticipation(engineInfo);
            }
        }

        private void OnSlotsAccelerated(EngineInfo engineInfo)
        {
            _spinningSlotsAmount++;
        }
		
		private static string GetChannelIdForGameField(int engineIndex)
		{
			return string.Format(EnginesAnticipationChannelIdPattern, engineIndex);
		}

	    private void TryStopChannels()
	    {
		    foreach (var channel in _channels)
		    {
			    var channelStateAnticipation = AnimationPlayer.GetChannelState(channel).Status;
			    if (channelStateAnticipation == ChannelStatus.Playing)
			    {
				    AnimationPlayer.StopChannel(channel);
			    }
		    }
	    }
    }
}
