/*
 * Makes friend selection in the send popup single-choice: checking one friend unchecks every other
 * friend in the view model.
 */
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.View.SendGifts.Interface;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.Presenter
{
	public class SendPopupToggleModePresenter : PresenterBase<IGiftCouponSendingLimitView>, ISendPopupPresenter
	{
		/// <summary>
		/// Starts as Empty so OnViewDispose has a model to unsubscribe from even when SetViewModel
		/// never ran.
		/// </summary>
		private SendGiftViewModel _viewModel = SendGiftViewModel.Empty;

		public SendPopupToggleModePresenter(PresenterParameters parameters) : base(parameters) { }

		public Task SetViewModel(SendGiftViewModel viewModel)
		{
			_viewModel = viewModel;


			_viewModel.FriendSelectionChanged += OnCheckedChanged;
			return Task.CompletedTask;
		}

		protected override void OnViewDispose()
		{
			base.OnViewDispose();
			_viewModel.FriendSelectionChanged -= OnCheckedChanged;
		}

		private void OnCheckedChanged(SendGiftFriendViewModel changedModel)
		{
			// Only a check reacts; unchecking a friend leaves the others as they are.
			if (changedModel.IsChecked)
			{
				// uncheck other friends if current checked
				foreach (var fm in _viewModel.Friends)
					if (fm != changedModel)
						fm.IsChecked = false;
			}
		}
	}
}
