/*
 * Supplies the fake spinning reel strips for a cash-slot multi-engine game. Its engines are in
 * either default or independent reels modes, as listed in a CashSlotContext built in InitData.
 * InitData must run before OnInitialize, which builds the mode selector from that context.
 * Slot-state events swap strips when free spins or respins start or stop. New strip sets are
 * stored in SavedFakeReels and CurrentFakeReels and reapplied when an engine's last reel stops or
 * a reels action starts. Default engines get strips through their icon enumerator; other engines
 * push them to the cash-slot icon render object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Reels
{
    public class SilverLionCGIconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        /// <summary>
        /// Null until InitData receives non-empty data. OnInitialize and most overrides dereference
        /// it.
        /// </summary>
        private CashSlotContext                   CashSlotsContext;
        /// <summary>
        /// Created in OnInitialize only if it is still null at that point.
        /// </summary>
        private ICashReelsModeIdSelector          CashReelsModeIdSelector;
        /// <summary>
        /// Hides the inherited member of the same name with a constant true, so every ReelsProbe
        /// call in this class passes true.
        /// </summary>
        private new const bool                    ApplyReelsShift = true;
        private readonly CashSlotMultiEngineIconRenderObjectComponent _iconRenderObjectComponent;

        public SilverLionCGIconEnumeratorComponent(
            Monosyne.Game                             game,
            MultiEngineReelConfigComponent            configComponent,
            MultiEngineResponseHolderComponent        responseHolder,
            MultiEngineIconRenderObjectComponent      iconRenderObjectComponent)
            : base(
                game,
                configComponent,
                responseHolder
            )
        {
            // The cast throws InvalidCastException unless the component passed in is a
            // CashSlotMultiEngineIconRenderObjectComponent.
            _iconRenderObjectComponent = ( CashSlotMultiEngineIconRenderObjectComponent ) iconRenderObjectComponent;
        }


        protected override void OnInitialize()
        {
            if ( CashReelsModeIdSelector == null )
            {
                // Built from the context's default and independent mode id maps, which the
                // selector then uses to pick an engine for a response.
                CashReelsModeIdSelector = new CashReelsModeIdSelector(CashSlotsContext.DefaultReelsModeIds, CashSlotsContext.IndependentReelsModeIds);
            }
            base.OnInitialize();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Handlers are attached in OnStart and detached in OnStop in the same pairs, so strips
            // only switch while the component is running.
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;

            GameEnvironment.SlotState.StartGeneralRespin += OnStartGeneralRespin;
            GameEnvironment.SlotState.StopGeneralRespin += OnStopGeneralRespin;
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins  -= OnStopGeneralFreeSpins;

            GameEnvironment.SlotState.StartGeneralRespin -= OnStartGeneralRespin;
            GameEnvironment.SlotState.StopGeneralRespin  -= OnStopGeneralRespin;

            base.OnStop();
        }

        protected override bool HandleEvent( IEvent e )
        {
            if (e is ReelsActionStartEvent)
            {
                // Before the base handles a reels action start, engines that are not anticipating
                // get their current strips reapplied.
                UpdateActiveReelStrips();
            }
            return base.HandleEvent( e );
        }

        protected override List<List<int>> GetCurrentFakeReelsForReelEngine( int engineIndex )
        {
            List<List<int>>             newFakeReels;
            int[][]                     spinedReels = ConfigComponent.GameConfigs[ engineIndex ].StaticConfig.SpinedReels;

            // Independent engines build per-cell strips from the static config; the other engines
            // use the base strips.
            if ( CashSlotsContext.IndependentReelsModeIds.ContainsValue( engineIndex ) )
            {
                newFakeReels = ReelsProbe.PrepareReelsIconSpinedReels(
                    ConfigComponent.SlotsParams[ engineIndex ],
                    ReelsProbe.ToLineReel( ReelsProbe.GetSpinedReels( spinedReels ) ),
                    Game.Random,
                    ApplyReelsShift );
            }
            else
            {
                newFakeReels = base.GetCurrentFakeReelsForReelEngine( engineIndex );
            }

            // Saved so that ReelEngineOnReelStopped can reapply the same strips once the spin
            // ends.
            SavedFakeReels[ engineIndex ] = CopyReels( newFakeReels );
            return newFakeReels;
        }

        protected override void ReelEngineOnReelStopped( EngineInfo engineInfo, int reel )
        {
            // Only the engine's last reel triggers the reapply, and only once strips have been
            // saved; the base reel-stop handling is never called.
            if ( reel == ConfigComponent.ReelConfigs[ engineInfo.Index ].ReelCount - 1 &&
                 SavedFakeReels[ engineInfo.Index ] != null )
            {
                AssignFakeReels( engineInfo.Index, CopyReels( SavedFakeReels[ engineInfo.Index ] ) );
            }
        }


        /// <summary>
        /// Empty override, so no win tapes are injected into the strips.
        /// </summary>
        protected override void InjectWinTapes( SpinResponseEx current, SpinResponseEx previous ) { }

        protected override void AssignFakeReels( int index, List<List<int>> newFakeReels )
        {
            // Stored for every engine before the branch, so UpdateActiveReelStrips can reapply it
            // later.
            CurrentFakeReels[index]                                               = newFakeReels;
            // Default-mode engines take the strips through their icon enumerator. Every other
            // engine gets them as jagged arrays on the cash-slot render object.
            if ( CashSlotsContext.DefaultReelsModeIds.ContainsValue( index ) )
            { 
                IconEnumerators[ index ].SetSpinedReels( CurrentFakeReels[ index ] );
                return;
            }

            _iconRenderObjectComponent.IconRenderObject( index )
                                      .UpdateRotatingIcons( ToArray( CurrentFakeReels[ index ] ) );
        }

        protected override Func<int, int> GetIconsRandomFunc( int index )
        {
            // The int argument is ignored. Each call returns an entry of the engine's icon id
            // list, picked with Game.Random.
            var ids = CashSlotsContext.IconIdsPerEngine[ index ];
            return i => ids[ Game.Random.Next( 0, ids.Length ) ];
        }

        protected override int GetReelCount( int engineIndex )
        {
            if ( CashSlotsContext.IndependentReelsModeIds.ContainsValue( engineIndex ) )
            {
                // Independent engines count one reel per cell, so 5 reels by 3 lines gives 15.
                return ConfigComponent.ReelConfigs[engineIndex].ReelCount * ConfigComponent.ReelConfigs[engineIndex].LineCount;
            }
            return ConfigComponent.ReelConfigs[engineIndex].ReelCount;
        }

        private void ChangeFakeReelsToFree(SpinResponseEx spinResponse)
        {
            // The target engine comes from the selector for the current response rather than from
            // spinResponse; only its FreeSpinModeId is read.
            int reelStripIndex = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
            SavedFakeReels[reelStripIndex] = CopyReels(GetFreeSpinsReelStripsFromConfig(spinResponse.FreeSpinModeId));
            CurrentFakeReels[reelStripIndex] = CopyReels(GetFreeSpinsReelStripsFromConfig(spinResponse.FreeSpinModeId));
            AssignFakeReels(reelStripIndex, CopyReels(GetFreeSpinsReelStripsFromConfig(spinResponse.FreeSpinModeId)));
        }

        private void ChangeFakeReelsToRespin(SpinResponseEx spinResponse)
        {
            // Unlike the free and regular switches, the respin switch only stores the strips. They
            // are applied when an engine's last reel stops or a reels action starts.
            int reelStripIndex = CashReelsModeIdSelector.GetIndependentReelsModeId(CurrentResponse);
            SavedFakeReels[reelStripIndex] = CopyReels(GetRespinsReelStripsFromConfig());
            CurrentFakeReels[reelStripIndex] = CopyReels(GetRespinsReelStripsFromConfig());
        }

        private void ChangeFakeReelsToRegular()
        {
            int reelStripIndex = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
            SavedFakeReels[reelStripIndex] = CopyReels(GetRegularSpinsReelStripsFromConfig());
            CurrentFakeReels[reelStripIndex] = CopyReels(GetRegularSpinsReelStripsFromConfig());
            AssignFakeReels(reelStripIndex, CopyReels(GetRegularSpinsReelStripsFromConfig()));
        }

        //respin
        private void OnStopGeneralRespin( SpinResponseEx spinResponse )
        {  
            // Both the respin end and the free-spin end return the default engine to regular
            // strips.
            ChangeFakeReelsToRegular();
        }

        private void OnStartGeneralRespin( SpinResponseEx spinResponse )
        {
            ChangeFakeReelsToRespin( spinResponse );
        }

        //free
        private void OnStopGeneralFreeSpins( SpinResponseEx spinResponse ) { ChangeFakeReelsToRegular();   }

        private void OnStartGeneralFreeSpins( SpinResponseEx spinResponse ) { ChangeFakeReelsToFree( spinResponse ); }

        private List<List<int>> GetRegularSpinsReelStripsFromConfig() 
        {
            int framesReelsModeIndex = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
            int[][] spinedReels = ConfigComponent.GameConfigs[ framesReelsModeIndex ].StaticConfig.SpinedReels;

            // Regular and free-spin strips use PrepareSpinedReels, while respin strips use
            // PrepareReelsIconSpinedReels, like the independent branch of
            // GetCurrentFakeReelsForReelEngine.
            return ReelsProbe.PrepareSpinedReels(
                ConfigComponent.SlotsParams[ framesReelsModeIndex ],
                ReelsProbe.ToLineReel( ReelsProbe.GetSpinedReels( spinedReels ) ),
                Game.Random,
                ApplyReelsShift );
        }

        private List<List<int>> GetRespinsReelStripsFromConfig()
        {
            int reelsModeId = CashReelsModeIdSelector.GetIndependentReelsModeId(CurrentResponse);
            int[][] spinedReels = ConfigComponent.GameConfigs[ reelsModeId ].StaticConfig.SpinedReels;

            return ReelsProbe.PrepareReelsIconSpinedReels(
                ConfigComponent.SlotsParams[ reelsModeId ],
                ReelsProbe.ToLineReel( ReelsProbe.GetSpinedReels( spinedReels ) ),
                Game.Random,
                ApplyReelsShift );
        }

        private List<List<int>> GetFreeSpinsReelStripsFromConfig( int freeSpinModeId )
        {
            int[][] spinedReels;
            int reelStripIndex = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
            // -1 selects the single free-spin strip set. Any other value indexes
            // ReelsByFreeSpinModeId, so mode 2 reads the entry for 2.
            if ( freeSpinModeId == -1 )
            {
                spinedReels = ConfigComponent.GameConfigs[ reelStripIndex ].FreeSpinConfig.SpinedReels;
            }
            else
            {
                spinedReels = ConfigComponent.GameConfigs[ reelStripIndex ].FreeSpinConfig.ReelsByFreeSpinModeId[ freeSpinModeId ];
            }

            return ReelsProbe.PrepareSpinedReels(
                ConfigComponent.SlotsParams[ reelStripIndex ],
                ReelsProbe.ToLineReel( ReelsProbe.GetSpinedReels( spinedReels ) ),
                Game.Random,
                ApplyReelsShift );
        }


        protected virtual void UpdateActiveReelStrips()
        {
            for ( int i = 0; i < ConfigComponent.EnginesCount; i++ )
            {
                // Reads the sub-view reels of engine i; engines whose entry is null are skipped.
                List<List<int>> ids = ResponseHolder.SubViewReels[ i ];
                
                if ( ids == null ) continue;
                
                // Any -1 in an engine's view reels counts as anticipation and leaves that engine's
                // strips untouched.
                bool isAnticipation = ids.Any( r => r.Contains( -1 ) );
                
                if ( !isAnticipation )
                {
                    AssignFakeReels( i, CurrentFakeReels[ i ] );
                }
            }
        }

        private static int[][] ToArray( List<List<int>> reelLines )
        {
            // Each inner list becomes one row of the jagged array, so a five-list input gives five
            // rows.
            int[][] icons  = new int[reelLines.Count][];

            for ( int j = 0; j < reelLines.Count; j++ )
            {
                icons[ j ] = reelLines[ j ].ToArray();
            }
            return icons;
        }


        public override void InitData( Dictionary<string,object> data )
        {
            // Null or empty data returns early and leaves CashSlotsContext as it was. The base
            // InitData is never called here.
            if ( data == null || data.Count == 0 )
            {
                return;
            }
            var builder = new CashSlotContextInitDataBuilder();
            CashSlotsContext = builder.Build( data );
        }
    }
}
