/*
 * Drives the free-spins feature animations for roaming wilds, sticky wilds and fly coins, and
 * decides when the bottom panel is disabled and enabled again. IsLackMoveIcons picks the path.
 * When the response has roaming-wild moving-icon triggers, the move, merge and fly animations play
 * before the reels stop, in the channel named after this class, and the next spin start waits for
 * that channel to stop. When there are none, the fly animation plays before win lines instead, and
 * the panel is disabled after the reels stop only if fly coins are present. The free-spin complete
 * popup event starts the ending sets and then the SwitchToRegular hook. Recovery replays the start
 * sets after the SwitchToFreeSpins hook.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon;
using BRITEVEX.Machines.Games.Game398.Slot.Jackpot;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Config.AssetsConfig;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.AnimationActions;
using BRITEVEX.SlotEventDispatcher;
using Core.Controllers.Infra.Events;
using Linq.Extras;
using Features = System.Collections.Generic.IEnumerable<BRITEVEX.GameNRE.Model.NreFeaturesTrigger>;

namespace BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents
{
    class PrinceFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
		/// <summary>
		/// Gives the animation player on which this component's channels run.
		/// BuildStartSpinAnimation waits on the named channel of this same player.
		/// </summary>
		readonly AnimationPlayerComponent _animationPlayerComponent;
        public PrinceFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, AnimationPlayerComponent animationPlayerComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
             _animationPlayerComponent = animationPlayerComponent;
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Reacts to the free-spin complete popup event by starting the ending sequence itself,
            // instead of passing the event to the base handler.
            if (SimpleEventWithId.IsSimpleEvent(e, "FreeSpinCompletePopupOpenEvent"))
            {
                FinishFeature();
                return false;
            }

            return base.HandleEvent(e);
        }
        
        /// <summary>
        /// Builds the ending sequence and starts it on the root scene, so it runs on its own rather
        /// than as part of a state-machine transition. Order: a delay of 1000, the roaming-wild End
        /// set, the sticky-wild Hide and End sets (each only if that feature is available), and
        /// last the SwitchToRegular hook, so the hook runs only after the hide animations end.
        /// </summary>
        void FinishFeature()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
			builder.Add(new DelayAction(1000));
            builder.AddSetIfFeatureAvailable("RoamingWildFeatureSetId", "End Set");
            builder.AddSetIfFeatureAvailable("StickyWildFeature", "Hide Set");
            builder.AddSetIfFeatureAvailable("StickyWildFeature", "End Set");            	
			builder.Add(new FuncIntervalAction(SwitchToRegular));
            GameEnvironment.RootScene.StartAction(new PlayInTemporaryChannelAction(builder.Build(), _animationPlayerComponent.AnimationPlayer, true));
        }

        /// <summary>
        /// Runs only when roaming wilds are available and the response has roaming-wild moving
        /// icons. The panel is disabled first. Then sticky wilds hide (after 120) while roaming
        /// wilds show. Next comes the roaming-wild reset (after 120) alongside the fly animation.
        /// The merge-multiplier set runs in parallel with that whole series. In every other case
        /// the builder stays empty.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            if (FeaturesEventDto.IsFeatureAvailable("RoamingWildFeatureSetId") && !IsLackMoveIcons())           
            {
                builder.Add(GetDisableBottomPanelAction());
                builder.Add(
                    new ParallelInterval(
                        new SeriesAction(
                            new ParallelInterval(
                                new SeriesAction(
                                    new DelayAction(120f), 
                                    FeaturesEventDto.GetAnimationById("StickyWildFeature", "Hide Set")
                                ),
                                FeaturesEventDto.GetAnimationById("RoamingWildFeatureSetId", "Show Set")
                            ),
                            new ParallelInterval(
                                 new SeriesAction(
                                    new DelayAction(120f), 
                                    FeaturesEventDto.GetAnimationById("RoamingWildFeatureSetId", "Reset Set")
                                ),
                                GetFlyAnim()
                            )
                        ),
                        FeaturesEventDto.GetAnimationById("RoamingWildFeatureSetId", "MergeMultiplier Set")
                    )
                );
            }

            // The channel name must match the one waited on in BuildStartSpinAnimation. Renaming
            // either one stops the next spin from waiting for this animation.
            return new PlayInChannelAction("PrinceFreeSpinsAnimationComponent",  builder.Build(), _animationPlayerComponent.AnimationPlayer, true);
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Covers the other path: roaming wilds with no moving icons, but fly coins present.
            // The panel is disabled here because GetFeatureAnimationBeforeWinLines will play the
            // fly animation, which re-enables it.
            if (FeaturesEventDto.IsFeatureAvailable("RoamingWildFeatureSetId") && FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature") && IsLackMoveIcons())
            {
                builder.Add(GetDisableBottomPanelAction());
            }

            return builder.Build();
        }

        protected override AbstractIntervalAction BuildStartSpinAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.Add(base.BuildStartSpinAnimation());
            // Adds the wait under the same condition that queued the named channel before reels
            // stop, so a new spin does not start while the roaming-wild animation is still
            // playing.
            if (FeaturesEventDto.IsFeatureAvailable("RoamingWildFeatureSetId")	&& !IsLackMoveIcons())
            {
                builder.Add(new WaitForChannelStopAction("PrinceFreeSpinsAnimationComponent", 
                _animationPlayerComponent.AnimationPlayer));
            }

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // With no moving icons, the fly animation runs here, before win lines, instead of
            // before reels stop.
            if (FeaturesEventDto.IsFeatureAvailable("RoamingWildFeatureSetId") && IsLackMoveIcons())
            {
                builder.Add(GetFlyAnim());
                
                if (CurrentResponse.Spin.NextSpinWillBeFreeSpin)
                {
				// When another free spin follows, the fly animation is handed to a temporary
				// channel and the method returns early, so the last-round delay below is never
				// added on this path.
				return new PlayInTemporaryChannelAction(
                                    builder.Build(), _animationPlayerComponent.AnimationPlayer, true);
                }
            }

            // After the final free-spin round, a delay of 2000 is appended before win lines
            // continue.
            if (CurrentResponse.Spin.WasFreeSpinsLastRound)
            {
                builder.Add(new DelayAction(2000f));
            }

            return builder.Build();
        }

        protected override AbstractIntervalAction BuildInitToFreeSpinRecovery()
        {
            return GetRecoveryAnim();
        }
        
        protected override AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            // Recovery sets and the panel enable run in parallel. The enable waits 350 from the
            // start and does not wait for the recovery sets to end.
            return new ParallelInterval(
                GetRecoveryAnim(),
                new SeriesAction(new DelayAction(350f),
                GetEnableBottomPanelAction()));
        }

        /// <summary>
        /// SwitchToFreeSpins is called at once, while the action is being built, not when it plays.
        /// The sets then follow in the same order as bonus recovery, each only if its feature is
        /// available.
        /// </summary>
        protected AbstractIntervalAction GetRecoveryAnim()
        {
            SwitchToFreeSpins();
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable("RoamingWildFeatureSetId", "Start Set");
            builder.AddSetIfFeatureAvailable("StickyWildFeature", "Start Set");
            builder.AddSetIfFeatureAvailable("StickyWildFeature", "Show Set");
            builder.AddSetIfFeatureAvailable("StickyWildFeature", "ChangeIcons Set");
            return builder.Build();
        }

		/// <summary>
		/// Empty hooks for subclasses. SwitchToFreeSpins runs when recovery actions are built, and
		/// SwitchToRegular runs at the end of the FinishFeature sequence.
		/// </summary>
		protected virtual void SwitchToFreeSpins()
		{
		}

		protected virtual void SwitchToRegular()
		{
		}

        /// <summary>
        /// Without fly coins, this only shows the sticky wilds and re-enables the panel after 350.
        /// With fly coins, it runs in series: the coin start; then ChangeIcons (after 120) with
        /// Show, followed by Hide (after 120) with the sticky-wild Show, all alongside the coin
        /// Anim set; then the coin end; then the panel enable after 350; then the logo animation.
        /// </summary>
        AbstractIntervalAction GetFlyAnim()
        {
            if (!FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                return new SeriesAction(
                    FeaturesEventDto.GetAnimationById("StickyWildFeature", "Show Set"),
                    new DelayAction(350f),
                    GetEnableBottomPanelAction());
                
            }

            return new SeriesAction(
                FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Start Set"),
                new ParallelInterval(
                    new SeriesAction(
                        new ParallelInterval(
                            new SeriesAction(
                                new DelayAction(120f), 
                                FeaturesEventDto.GetAnimationById("FlyCoinFeature", "ChangeIcons Set")
                            ), 
                            FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Show Set")
                        ),
                        new ParallelInterval(
                            new SeriesAction(
                                new DelayAction(120f), 
                                FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Hide Set")
                            ),  
                            FeaturesEventDto.GetAnimationById("StickyWildFeature", "Show Set")
                        )
                    ),
                    FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Anim Set")
                ), 
                FeaturesEventDto.GetAnimationById("FlyCoinFeature", "End Set"), 
                new SeriesAction(
                    new DelayAction(350f), 
                    GetEnableBottomPanelAction()
                ),
                FeaturesEventDto.GetAnimationById("FlyCoinFeature", "LogoAnim Set") 
            );
        }
        
            /// <summary>
            /// Returns true when the response has no MOVING_ICON triggers with trigger id 0 and the
            /// RoamingWild win type; a null or empty result counts as lacking. Every branch in this
            /// class that chooses between the before-reels-stop path and the before-win-lines path
            /// reads this.
            /// </summary>
            bool IsLackMoveIcons()
        {
            var features = CurrentResponse.FeaturesTrigger.ByTriggerType("MOVING_ICON").ByTriggerIds(new int[]{0}).ByWinType(GameNRE.Model.FeaturesType.RoamingWild);
            return features.IsNullOrEmpty();
        }
    }
}
