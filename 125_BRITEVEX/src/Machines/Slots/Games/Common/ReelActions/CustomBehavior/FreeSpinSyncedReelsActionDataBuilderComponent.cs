/*
 * Computes each reel's stop delay for a multi-engine slot. During free spins a listed reel can
 * take the delay of the reel it is synced to. Syncing turns on when the free-spin recovery or
 * begin-free-spins state exits, and off when the end-of-free-spins state exits.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Controllers.Infra.Events;
using Monosyne.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.StateMachine.FreeSpins;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior {
    public class FreeSpinSyncedReelsActionDataBuilderComponent : MultiEngineReelsActionDataBuilderComponent {
        /// <summary>
        /// Starts false, so no reel is synced until one of those states has exited.
        /// </summary>
        private bool _shouldSyncReels = false;
        /// <summary>
        /// Must be set before reels stop: GetSyncReelNumber runs a LINQ search on it, and that
        /// throws on null.
        /// </summary>
        public List<SyncedReel> SyncedReels { get; set; }

        /// <summary>
        /// Zero or a negative value falls back to the spin config's SpinStopDelay.
        /// </summary>
        public int SpinStopDelay { get; set; }

        public FreeSpinSyncedReelsActionDataBuilderComponent(MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, MultiEngineReelEngineComponent multiEngineReelEngineComponent,
            MultiEngineReelConfigComponent multiEngineReelConfigComponent, MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase)
            : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();
		    StateMachine.FreeSpinRecovery.Exited += () => SetShouldSyncReels(true);
            StateMachine.BeginFreeSpins.Exited += () => SetShouldSyncReels(true);
            StateMachine.EndOfFreeSpins.Exited += () => SetShouldSyncReels(false);
        }   
        
        protected override ReelStopAnimationInfo.ReelInfo CreateStopReelInfo(IReadOnlyList<ReelStopAnimationInfo> animationInfos, int reel, 
            int[] reelIcons, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelsActionsContext context) {
            bool shouldStopReel = ShouldStopReel(reel);
            int spinStopDelay = (SpinStopDelay > 0) ? SpinStopDelay : context.SpinConfig.SpinStopDelay;
            int delay = 0;
            // If any earlier reel accelerated, the delay stays 0. Otherwise it is computed as if
            // for the synced reel. For example, an entry mapping reel 3 to reel 1, with syncing
            // on, gives reel 3 reel 1's delay. shouldStopReel still belongs to the real reel.
            if(!ReelsStopAnimationDtoAnalyzer.IsAnyPreviousReelAccelerated(animationInfos, reel)) {
                int syncReelNumber = GetSyncReelNumber(reel, SyncedReels);
                delay = ReelsStopAnimationDtoAnalyzer.GetDelayByReelNumber(animationInfos, syncReelNumber, shouldStopReel, spinStopDelay);
            }          
            return new ReelStopAnimationInfo.ReelInfo(reel, reelIcons, delay, IsReelAnticipatedInConfig(context.AnticipationConfig, reel),
                context.SoundModel.GetStopReelSound(reel), shouldStopReel);
        }

        private void SetShouldSyncReels(bool value) {
            _shouldSyncReels = value;
        }

        /// <summary>
        /// Uses the first entry whose ReelNumber matches, so for duplicates the first wins. The
        /// reel's own number is returned when there is no entry or syncing is off.
        /// </summary>
        private int GetSyncReelNumber(int reelNumber, List<SyncedReel> syncedReels) {
            var syncedReel = syncedReels.FirstOrDefault(s => s.ReelNumber == reelNumber);
            if (syncedReel != null && _shouldSyncReels) {
                reelNumber = syncedReel.SyncedToReelNumber;
            }
            return reelNumber;
        }
    }
}
