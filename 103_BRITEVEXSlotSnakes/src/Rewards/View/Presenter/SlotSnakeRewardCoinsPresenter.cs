/*
 * Lets the coins reward popup close itself. When the main scene posts a StartFiller event, the
 * filler animation plays, then a delay of 3 runs, then the popup closes, unless the user closed it
 * first. One cancellation source is shared by the manual close, the timed chain and disposal, so
 * whichever comes first ends the others.
 */
using System;
using System.Threading;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Ext.Utils;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotSnakes.Rewards.View.Contract;
using static Monosyne.Ext.Utils.TextHelpers;

namespace BRITEVEX.SlotSnakes.Rewards.View.Presenter
{
	public class SlotSnakeRewardCoinsPresenter : SlotSnakeRewardBasePresenter<ISlotSnakeRewardCoinsView>
	{
		private readonly IDelayWrapper _delayWrapper;
		private readonly CancellationTokenSource _cancellationToken;

		public SlotSnakeRewardCoinsPresenter(PresenterParameters parameters, IDelayWrapper delayWrapper) : base(parameters) {
			_delayWrapper = delayWrapper;
			_cancellationToken = new CancellationTokenSource();
		}

		protected override void OnOpened()
		{
			base.OnOpened();
			var filter = new EventFilterByEventName("StartFiller", EnableAutoClose);
			View.Main.EventFilters.Add(filter);
		}

		protected override void ClosePopup()
		{
			// Both the OK click and the timed chain can reach this method, so only the first call
			// cancels the source and closes.
			if (_cancellationToken.IsCancellationRequested) return;
			_cancellationToken.Cancel();
			base.ClosePopup();
		}

		private void EnableAutoClose()
		{
			View.FillerAnimation
					.PostStateMachineEventAsync("fillerAction", default)
					.ThenAsync(() => _delayWrapper.Delay(3, default), _cancellationToken.Token)
					.Then(ClosePopup, _cancellationToken.Token);
		}

		public void UpdateRewardAmount(Double rewardAmount)
			 => View.Txt_coins.ChangeText(rewardAmount.ToCommaSeparatedString());

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            // Cancelling here keeps a pending delay or close from acting on a disposed view.
            if (!_cancellationToken.IsCancellationRequested)
            {
                _cancellationToken.Cancel();
            }
        }
    }
}
