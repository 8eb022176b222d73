/*
 * Shows a progressive-bet lock widget for SweetTooth and controls when its touch area can be
 * enabled again. Initialization subscribes to the general respin start and stop events, creates
 * the lock widget from a resource, and attaches it to the feature holder. Touch re-enabling is
 * tied to the BeginMakeRequest and Stop state entries. Free spins and respin sessions remove those
 * subscriptions at the start and add them back at the end. The lock is forced to unlocked at
 * respin start and end, and when a segment move arrives while a respin is pending.
 */
using Autofac;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using SM.FeatureManagement.Configurations.Runtime.Storage.Facade.Contract;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Utils;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game502.Slot.Segmentation
{
    public class SweetToothSegmentationTotalBetProgressiveLocker : SegmentationTotalBetProgressiveLockerComponent
    {
        /// <summary>
        /// The scene node that receives the lock widget as a child.
        /// </summary>
        private ContainerNode _featureHolder;

        public SweetToothSegmentationTotalBetProgressiveLocker(IBetRange betRange, BetCalculator betCalculator, ITotalBetSegmentation totalBetSegmentation, ICompositeTotalBet compositeTotalBet) : base(betRange, betCalculator, totalBetSegmentation, compositeTotalBet)
        {
        }

        /// <summary>
        /// The holder is found by the id in LockerSettings before the widget is attached to it. The
        /// widget's "txt" child becomes the unlock text.
        /// </summary>
        protected override void OnInitialize()
        {
            GameEnvironment.SlotState.StartGeneralRespin += OnCoinGrabSessionStarted;
            GameEnvironment.SlotState.StopGeneralRespin += OnCoinGrabSessionEnded;
            _featureHolder = GameEnvironment.RootScene.BfSearch<ContainerNode>(LockerSettings.FeatureHolderId);
            ProgressiveLocker = ResourceUtils.CreateAndInitializeExt<WidgetNode>(SceneFactory, LockerSettings.LockProgressResourcePath);
            UnlockProgressiveText = ProgressiveLocker.FindById<BitmapTextNode>("txt");
            _featureHolder.AddChild(ProgressiveLocker);
        }

        /// <summary>
        /// Unsubscribing means that entering BeginMakeRequest or Stop does not turn the touch area
        /// back on while free spins run.
        /// </summary>
        protected override void StartFreeSpins(Networking.Model.SpinResponseEx response)
        {
            DisableProgressiveTouchArea();
            GameEnvironment.GameStateMachine.BeginMakeRequest.Entered -= EnableProgressiveTouchArea;
            GameEnvironment.GameStateMachine.Stop.Entered -= EnableProgressiveTouchArea;
        }

        /// <summary>
        /// The additions are not guarded. Two additions without a removal in between leave the
        /// handler subscribed twice, and one removal then takes away only one of them.
        /// </summary>
        protected override void StopFreeSpins(Networking.Model.SpinResponseEx response)
        {
            GameEnvironment.GameStateMachine.BeginMakeRequest.Entered += EnableProgressiveTouchArea;
            GameEnvironment.GameStateMachine.Stop.Entered += EnableProgressiveTouchArea;
            SetProgressiveLocker();
        }

        /// <summary>
        /// Only marks the touch as accepted and triggers no unlock here.
        /// </summary>
        protected override void OnProgressiveUnlockOnTouchEvent(Monosyne.Events.AbstractTouchEvent abstractTouchEvent)
        {
            abstractTouchEvent.Accept();
        }

        /// <summary>
        /// The base result is ignored, and this method always returns false.
        /// </summary>
        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            base.HandleEvent(e);
            SegmentationTotalBetChangedState segState;
            // Unlocks only when this bar's segment reports MoveToSegment and the current response
            // says the next spin is a respin.
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(e, ProgressiveBarSegmentationId, out segState) &&
                segState == SegmentationTotalBetChangedState.MoveToSegment &&
                CurrentResponse.Respin.NextSpinWillBeRespin)
            {
                SetIsProgressiveUnlocked(true);
                SetProgressiveLocker();
            }

            return false;
        }

        /// <summary>
        /// Restores the touch re-enable subscriptions that were removed at session start, then
        /// marks the lock unlocked and refreshes it.
        /// </summary>
        private void OnCoinGrabSessionEnded(Networking.Model.SpinResponseEx obj)
        {
            GameEnvironment.GameStateMachine.BeginMakeRequest.Entered += EnableProgressiveTouchArea;
            GameEnvironment.GameStateMachine.Stop.Entered += EnableProgressiveTouchArea;
            SetIsProgressiveUnlocked(true);
            SetProgressiveLocker();
        }

        /// <summary>
        /// Removes the touch re-enable hooks for the respin session but still marks the lock
        /// unlocked and refreshes it.
        /// </summary>
        private void OnCoinGrabSessionStarted(Networking.Model.SpinResponseEx obj)
        {
            GameEnvironment.GameStateMachine.BeginMakeRequest.Entered -= EnableProgressiveTouchArea;
            GameEnvironment.GameStateMachine.Stop.Entered -= EnableProgressiveTouchArea;
            SetIsProgressiveUnlocked(true);
            SetProgressiveLocker();
        }
    }
}
