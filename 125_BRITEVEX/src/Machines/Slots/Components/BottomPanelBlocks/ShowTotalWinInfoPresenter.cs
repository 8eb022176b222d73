/*
 * Keeps the bottom-panel total-win field in step with the reels. A spin start resets it to zero,
 * and the stored spin response supplies the amount at spin end and at free-spin end. Each new
 * value goes to a ProgressAnimator whose callback writes to the info block. Before each change, a
 * TotalWinUpdatingInfo with the old and new value is sent through a sync statement, which
 * publishes on the event bus only when the reel provider exposes a publisher. Win amounts come
 * from two replaceable calculators, and subclasses change the flow through the virtual handlers
 * and OnDispose.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;

    using Monosyne;

    using BRITEVEX.Shared.Dev.Infrastructure.Common;

    using BRITEVEX.EventBusExtensions.Params.SlotSyncEvents;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
    using BRITEVEX.Machines.Utils;

    using XLog;


    public class ShowTotalWinInfoPresenter : IShowTotalWinInfoPresenter
    {
        #region Fields

        private static readonly Logger _log = LogManager.Default.GetLogger("ShowTotalWinInfoPresenter");

        protected readonly IReelStateProvider ReelStateProvider;

        private readonly ITotalWinInfoBlock _infoBlock;

        private readonly BetManager _betManager;

        protected readonly Monosyne.Ext.Utils.ProgressAnimator ProgressAnimator;

        /// <summary>
        /// Free-spin amount source: set to FreeSpinWinAmountCalculator.CalculateDefault in the
        /// constructor and replaceable through SetFreeSpinsWinAmountCalculator.
        /// </summary>
        private Func<SpinResponseEx, double> _freeSpinsWinAmountCalculator;

        /// <summary>
        /// Regular-spin amount source, which by default is the response's WinAmount.
        /// </summary>
        private Func<SpinResponseEx, double> _regularWinAmountCalculator = response => response.WinAmount;

        /// <summary>
        /// Latest response from the reel provider; it is null until the first one arrives, and the
        /// end handlers do nothing while it is null.
        /// </summary>
        protected SpinResponseEx SpinResponse;

        /// <summary>
        /// Assigned once in the constructor and never null afterwards, because both branches of
        /// CreateSyncNotificationStatement return an object.
        /// </summary>
        protected ISingleArgStatement<TotalWinUpdatingInfo> SlotSyncNotificationStatement;

        #endregion

        #region ctor-s

        public ShowTotalWinInfoPresenter(ITotalWinInfoBlock infoBlock,
            IReelStateProvider reelStateProvider,
            IFramePulse framePulse,
            BetManager betManager)
        {
            this._infoBlock = infoBlock;
            this.ReelStateProvider = reelStateProvider;
            this._betManager = betManager;
            
            // Shows 0 at once so the field is not blank before the first spin.
            this._infoBlock.SetTotalWin(0, false);

            // The animator starts from 0 and is given SetNonAnimatedTotalWin as the callback that
            // writes values to the block.
            this.ProgressAnimator = new Monosyne.Ext.Utils.ProgressAnimator(framePulse, 0, this.SetNonAnimatedTotalWin);

            this.ReelStateProvider.SpinResponse += this.OnSpinResponse;
            this.ReelStateProvider.StartSpins += this.OnSpinRequest;
            this.ReelStateProvider.EndFreeSpins += this.OnEndFreespins;
            this.ReelStateProvider.EndSpins += this.OnEndSpins;

            this._freeSpinsWinAmountCalculator = FreeSpinWinAmountCalculator.CalculateDefault;
            this.SlotSyncNotificationStatement = CreateSyncNotificationStatement();
        }

        #endregion

        #region Public members

        /// <summary>
        /// Writes the value straight to the block and seeds the animator with it, so a restored
        /// game shows its total without animation. isFractional is passed through as given rather
        /// than taken from IsFractional.
        /// </summary>
        public virtual void SetRecoveryTotalWin(double value, bool isFractional = true)
        {
            this.SlotSyncNotificationStatement.Execute(new TotalWinUpdatingInfo(this.ProgressAnimator.LastValue, value));
            this._infoBlock.SetTotalWin(value, isFractional);
            this.ProgressAnimator.SetRespinRecoveryInitialValue(value);
        }

        public virtual void SetTotalWin(double value)
        {
            this.SlotSyncNotificationStatement.Execute(new TotalWinUpdatingInfo(this.ProgressAnimator.LastValue, value));
            // Amounts under 0.01, negatives included, snap to 0 with a zero second argument.
            // Example: 0.004 shows 0, while 3.5 is animated from LastValue with the 500f argument.
            if (value < 0.01)
            {
                this.ProgressAnimator.Animate(0, 0);
                return;
            }

            this.ProgressAnimator.Animate(value, 500f);
        }

        public virtual void AddTotalWin(double delta)
        {
            // The notification carries LastValue and LastValue plus delta, even when the delta is
            // then not added.
            this.SlotSyncNotificationStatement.Execute(new TotalWinUpdatingInfo(this.ProgressAnimator.LastValue, this.ProgressAnimator.LastValue + delta));
            // A delta under 0.01 does not add; it sets the shown total to 0. Example: LastValue 8
            // with delta 0 ends at 0, while delta 2 is animated as a delta of 2 from 8.
            if (delta < 0.01)
            {
                this.ProgressAnimator.Animate(0, 0);
                return;
            }

            this.ProgressAnimator.AnimateDelta(delta, 500f);
        }

        public void Dispose()
        {
            // OnDispose runs first, so subclasses detach their own handlers before the animator is
            // disposed and the base handlers are removed.
            this.OnDispose();

            this.ProgressAnimator.Dispose();
            this.ReelStateProvider.SpinResponse -= this.OnSpinResponse;
            this.ReelStateProvider.StartSpins -= this.OnSpinRequest;
            this.ReelStateProvider.EndFreeSpins -= this.OnEndFreespins;
            this.ReelStateProvider.EndSpins -= this.OnEndSpins;
        }

        #endregion

        #region Protected members
        /// <summary>
        /// Both calculator setters reject null through CodeContract and return the presenter, so
        /// calls can be chained.
        /// </summary>
        public ShowTotalWinInfoPresenter SetFreeSpinsWinAmountCalculator(Func<SpinResponseEx, double> winAmountCalculator)
        {
            CodeContract.Requires<ArgumentNullException>(winAmountCalculator != null, nameof(winAmountCalculator));

            this._freeSpinsWinAmountCalculator = winAmountCalculator;

            return this;
        }

        public IShowTotalWinInfoPresenter SetRegularWinAmountCalculator(Func<SpinResponseEx, double> winAmountCalculator)
        {
            CodeContract.Requires<ArgumentNullException>(winAmountCalculator != null, nameof(winAmountCalculator));

            this._regularWinAmountCalculator = winAmountCalculator;

            return this;
        }

        protected virtual void OnDispose()
        {
        }

        protected virtual void OnSpinResponse(SpinResponseEx spinResponseEx)
        {
            this.SpinResponse = spinResponseEx;
        }

        /// <summary>
        /// Every spin start clears the shown total; subclasses narrow this.
        /// </summary>
        protected virtual void OnSpinRequest()
        {
            this.SetTotalWin(0);
        }

        protected virtual void OnEndSpins()
        {
            if (this.SpinResponse == null) return;

            this.SetTotalWin(this.GetRegularSpinWinAmount());
        }

        protected virtual void OnEndFreespins()
        {
            if (this.SpinResponse == null) return;

            this.SetTotalWin(this.GetFreeSpinsWinAmount());
        }

        protected void SetNonAnimatedTotalWin(double value)
        {
            this._infoBlock.SetTotalWin(value, this.IsFractional(value));
        }

        /// <summary>
        /// By default this passes false as the block's fractional flag for every animated value;
        /// override it to decide per value.
        /// </summary>
        protected virtual bool IsFractional(double value)
        {
            return false;
        }

        protected virtual double GetRegularSpinWinAmount()
        {
            return this._regularWinAmountCalculator.Invoke(this.SpinResponse);
        }

        protected virtual double GetFreeSpinsWinAmount()
        {
            return this._freeSpinsWinAmountCalculator.Invoke(this.SpinResponse);
        }

        private ISingleArgStatement<TotalWinUpdatingInfo> CreateSyncNotificationStatement()
        {
            ISingleArgStatement<TotalWinUpdatingInfo> resultStatement;
            // The notification needs a publisher, which exists only when the reel provider also
            // implements IEventBusPublisherAccessor.
            var source = this.ReelStateProvider as BRITEVEX.Machines.EventBus.SlotSyncPoints.Contract.IEventBusPublisherAccessor;
            if (source != null)
            {
                resultStatement = new BRITEVEX.Machines.EventBus.SlotSyncPoints.TriggerSlotSyncNotificationStatement<TotalWinUpdatingInfo>(source.GetPublisher(),
                                                                                                                               "Slot.Sync.Topic",
                                                                                                                               "Slot.Sync.Notification.TotalWinPanel.Updating");
                _log.Info("TriggerSlotSyncNotificationStatement for topic: Slot.Sync.Topic, event: Slot.Sync.Notification.TotalWinPanel.Updating was created properly");
            }
            else
            {
                // Without a publisher an empty statement is used, so Execute calls elsewhere need
                // no null check, and an error is logged.
                resultStatement = new BRITEVEX.Machines.EventBus.SlotSyncPoints.EmptySlotSyncNotificationStatement<TotalWinUpdatingInfo>();
                _log.Error("TriggerSlotSyncNotificationStatement for topic: Slot.Sync.Topic, event: Slot.Sync.Notification.TotalWinPanel.Updating wasn't created properly IEventBusPublisherAccessor is null");
            }

            return resultStatement;
        }

        #endregion
    }
}
