/*
 * Drives slot anticipation animations through one shared animation-player channel, reacting to
 * state-machine steps and reel-engine events. Entering a spin request queues Prepare animation and
 * Start Set. Each reel bounce or stop queues an animation whose id is formatted from the engine
 * and reel. The engine's SlotsStopped event queues End Set. WasImmediatelyStopped and
 * ShouldClearAssets carry state between these handlers within one spin.
 * KeepAnticipationBeforeStartFreeSpins lets the animations stay up into a free-spin round, where
 * entering FreeSpin clears them instead. Subscriptions are made in OnStart and removed in OnStop.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Types;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using SeriesActionBuilder = BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.SeriesActionBuilder;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component
{
    public class AnticipationComponent : FeatureSlotComponentBase, IFeatureCore
    {
        protected const string AnticipationFeatureId = "AnticipationFeature";
        protected const string AnticipationChannelId = "AnticipationChannel";
        protected const string PrepareAnimationEvent = "Prepare animation";
        protected const string StartSetEvent = "Start Set";
        protected const string EndSetEvent = "End Set";

        private const string AnticipationOnBounceEventPattern = "Anticipation On Bounce Each Reel Anim Set Id {0} {1}";
        private const string AnticipationOnReelStoppedEventPattern = "Anticipation On Reel Stopped Each Reel Anim Set Id {0} {1}";
        private const string AnticipationOnReelAppearEventPattern = "Anticipation On Reel Appear Each Reel Anim Set Id {0} {1}";

        /// <summary>
        /// Read in InitData. When true, a spin that wins free spins with a free spin next keeps its
        /// anticipation up, and reel animations still play after an immediate stop if free spins
        /// were won.
        /// </summary>
        public bool KeepAnticipationBeforeStartFreeSpins;

        protected readonly IChannelControllable AnimationPlayer;
        protected readonly IReelEngineEvent ReelEngineComponent;

        /// <summary>
        /// Set on entering ImmediatelyStop and reset in StopAnticipation; while set,
        /// ShouldBeSkipped can suppress reel animations.
        /// </summary>
        protected bool WasImmediatelyStopped;
        /// <summary>
        /// Set by PrepareAnticipation so that the next StopAnticipation plays End Set at most once
        /// per prepared spin.
        /// </summary>
        protected bool ShouldClearAssets;

        public AnticipationComponent(AnimationPlayerComponent animationPlayerComponent, ReelEngineComponent reelEngineComponent, ArtEngineComponent artMainEngineComponent = null)
            : base(reelEngineComponent, artMainEngineComponent)
        {
            AnimationPlayer = animationPlayerComponent.AnimationPlayer;
            ReelEngineComponent = (object)reelEngineComponent as IReelEngineEvent;
        }

        protected override void OnStart()
        {
            base.OnStart();
            SubscribeOnReelEngineEvents();

            // Every handler added here is removed in OnStop, so adding one here needs the matching
            // removal there.
            StateMachine.ImmediatelyStop.Entered += ImmediatelyStopPressed;
            StateMachine.MakeRequest.Entered += PrepareAnticipation;
            StateMachine.IdleToMakeRequest.Triggered += IdleToMakeRequest;
            StateMachine.FreeSpin.Entered += FreeSpinOnEntered;
        }

        protected override void OnStop()
        {
            UnsubscribeOnReelEngineEvents();

            StateMachine.ImmediatelyStop.Entered -= ImmediatelyStopPressed;
            StateMachine.MakeRequest.Entered -= PrepareAnticipation;
            StateMachine.IdleToMakeRequest.Triggered -= IdleToMakeRequest;
            StateMachine.FreeSpin.Entered -= FreeSpinOnEntered;
            
            base.OnStop();
        }

        protected virtual void SubscribeOnReelEngineEvents()
        {
            ReelEngineComponent.ReelDirectionChanged += PlayReelAnticipationOnBounce;
            ReelEngineComponent.ReelStopped += PlayReelAnticipationOnReelStopped;
            ReelEngineComponent.SlotsStopped += StopAnticipation;
        }

        protected virtual void UnsubscribeOnReelEngineEvents()
        {
            ReelEngineComponent.ReelDirectionChanged -= PlayReelAnticipationOnBounce;
            ReelEngineComponent.ReelStopped -= PlayReelAnticipationOnReelStopped;
            ReelEngineComponent.SlotsStopped -= StopAnticipation;
        }

        protected virtual void ImmediatelyStopPressed()
        {
            WasImmediatelyStopped = true;
        }

        protected virtual void StopAnticipation(EngineInfo info)
        {
            // With the flag on, a spin that won free spins with a free spin coming next defers End
            // Set. ShouldClearAssets stays true and FreeSpinOnEntered clears the assets instead.
            if (KeepAnticipationBeforeStartFreeSpins
                && CurrentResponse.Spin.FreeSpinsWon > 0
                && CurrentResponse.Spin.NextSpinWillBeFreeSpin)
            {
                WasImmediatelyStopped = false;
                return;
            }

            WasImmediatelyStopped = false;

            // Only a spin that went through PrepareAnticipation plays End Set; the reset means a
            // further SlotsStopped without a new request does nothing.
            if (ShouldClearAssets)
            {
                ClearAssets();
            }
            ShouldClearAssets = false;
        }

        protected virtual void PrepareAnticipation()
        {
            ShouldClearAssets = true;

            // Prepare animation is added before Start Set into one series action with capacity 2,
            // which is then queued and played on the shared channel.
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder(2);
            actionBuilder.Add(FeaturesEventDto.GetAnimationById(AnticipationFeatureId, PrepareAnimationEvent));
            actionBuilder.Add(FeaturesEventDto.GetAnimationById(AnticipationFeatureId, StartSetEvent));

            AnimationPlayer.AddInChannel(AnticipationChannelId, actionBuilder.Build());
            AnimationPlayer.PlayChannel(AnticipationChannelId);
        }

        /// <summary>
        /// Queues the formatted reel animation on the shared channel and plays it, unless
        /// ShouldBeSkipped reports an immediate stop; subclasses override this to use their own
        /// channels.
        /// </summary>
        protected virtual void PlayReelAnticipationAnimation(int engineIndex, int reel, ReelEventTrigger reelEventTrigger)
        {
            if (ShouldBeSkipped())
            {
                return;
            }

            var action = GetAnticipationAction(engineIndex, reel, reelEventTrigger);
            AnimationPlayer.AddInChannel(AnticipationChannelId, action);
            AnimationPlayer.PlayChannel(AnticipationChannelId);
        }

        /// <summary>
        /// With KeepAnticipationBeforeStartFreeSpins on, an immediate stop suppresses reel
        /// animations only when no free spins were won, so an immediate stop with FreeSpinsWon 3
        /// still plays them. With it off, any immediate stop suppresses them.
        /// </summary>
        protected virtual bool ShouldBeSkipped()
        {
            return KeepAnticipationBeforeStartFreeSpins 
                ? WasImmediatelyStopped && CurrentResponse.Spin.FreeSpinsWon == 0
                : WasImmediatelyStopped;
        }

        /// <summary>
        /// Bounce (direction change) events reach the shared player method with the engine index
        /// taken from EngineInfo.
        /// </summary>
        protected void PlayReelAnticipationOnBounce(EngineInfo info, int reel)
        {
            PlayReelAnticipationAnimation(info.Index, reel, ReelEventTrigger.ReelDirectionChange);
        }

        protected void PlayReelAnticipationOnReelStopped(EngineInfo info, int reel)
        {
            PlayReelAnticipationAnimation(info.Index, reel, ReelEventTrigger.ReelStoped);
        }

        protected virtual void IdleToMakeRequest(Event e)
        {
            // Stops the shared channel if it is still playing when a new request begins, so
            // animations from the previous spin don't run on.
            var channelStateAnticipation = AnimationPlayer.GetChannelState(AnticipationChannelId).Status;
            if (channelStateAnticipation == ChannelStatus.Playing)
            {
                AnimationPlayer.StopChannel(AnticipationChannelId);
            }
        }

        private void FreeSpinOnEntered()
        {
            // Acts only when the keep flag is on and a previous response exists, the case where
            // StopAnticipation left the assets up. It plays End Set without checking
            // ShouldClearAssets.
            if (!KeepAnticipationBeforeStartFreeSpins || PreviousResponse == null)
            {
                return;
            }
            
            ClearAssets();
        }

        /// <summary>
        /// Queues End Set on the shared channel; reached from StopAnticipation and
        /// FreeSpinOnEntered.
        /// </summary>
        protected virtual void ClearAssets()
        {
            var handler = FeaturesEventDto.GetAnimationById(AnticipationFeatureId, EndSetEvent);
            AnimationPlayer.AddInChannel(AnticipationChannelId, handler);
            AnimationPlayer.PlayChannel(AnticipationChannelId);
        }

        protected AbstractIntervalAction GetAnticipationAction(int engineIndex, int reel, ReelEventTrigger reelEventTrigger)
        {
            // Picks the id pattern by trigger and fills in engine, then reel. For example,
            // ReelStoped on engine 1, reel 4 gives "Anticipation On Reel Stopped Each Reel Anim
            // Set Id 1 4". Any other trigger throws ArgumentException.
            string rawEvent;

            if (reelEventTrigger == ReelEventTrigger.ReelDirectionChange)
            {
                rawEvent = AnticipationOnBounceEventPattern;
            }
            else if (reelEventTrigger == ReelEventTrigger.ReelStoped)
            {
                rawEvent = AnticipationOnReelStoppedEventPattern;
            }
            else if (reelEventTrigger == ReelEventTrigger.ReelAppear)
            {
                rawEvent = AnticipationOnReelAppearEventPattern;
            }
            else
            {
                throw new System.ArgumentException("Incorrect ReelEventTrigger. Please configure it properly");
            }
            
            var eventToBeFormatted = string.Format(rawEvent, engineIndex, reel);
            return FeaturesEventDto.GetAnimationById(AnticipationFeatureId, eventToBeFormatted);
        }

        public void InitData(Dictionary<string, object> data)
        {
            // A missing key leaves value null and the flag false. A present value goes through
            // Convert.ToBoolean, so bool true or the string "True" turn it on, and a string it
            // cannot parse throws FormatException.
            data.TryGetValue("keepAnticipationBeforeStartFreeSpins", out object value);
            KeepAnticipationBeforeStartFreeSpins = value != null && System.Convert.ToBoolean(value);
        }
    }
}
