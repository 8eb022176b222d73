using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.GiftCoupons.View.SendGifts.Interface;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.GiftCoupons.Presenter
{
    /// <summary>
    /// The send gifts popup's "select all" box: checking it checks the friends in list order up to the selection
    /// limit, unchecking it unchecks them all; a friend unchecked by hand turns it off. Its state is kept in the view
    /// model, so a list rebuilt after a send is checked again when it was on.
    /// </summary>
    public class SendPopupSelectAllPresenter : PresenterBase<IGiftCouponSelectAllView>, ISendPopupPresenter
    {
        private SendGiftViewModel _viewModel = SendGiftViewModel.Empty;

        public SendPopupSelectAllPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.WithSelectAll();
            View.SelectAllRequest += OnSelectAllRequest;
        }

        public Task SetViewModel(SendGiftViewModel viewModel)
        {
            _viewModel.FriendSelectionChanged -= OnFriendSelectionChanged;
            _viewModel = viewModel;
            View.SetSelectAllChecked(viewModel.IsSelectAllChecked);
            if (viewModel.IsSelectAllChecked)
                CheckAll(true);
            _viewModel.FriendSelectionChanged += OnFriendSelectionChanged;
            return Task.CompletedTask;
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            View.SelectAllRequest -= OnSelectAllRequest;
            _viewModel.FriendSelectionChanged -= OnFriendSelectionChanged;
        }

        private void OnSelectAllRequest(bool isChecked)
        {
            _viewModel.FriendSelectionChanged -= OnFriendSelectionChanged;
            _viewModel.IsSelectAllChecked = isChecked;
            CheckAll(isChecked);
            _viewModel.FriendSelectionChanged += OnFriendSelectionChanged;
        }

        private void CheckAll(bool isChecked)
        {
            var toCheck = isChecked ? _viewModel.Friends.Take(_viewModel.SelectionLimit).ToArray() : new SendGiftFriendViewModel[0];
            foreach (var friend in _viewModel.Friends)
                friend.IsChecked = toCheck.Contains(friend);
        }

        private void OnFriendSelectionChanged(SendGiftFriendViewModel friend)
        {
            if (friend.IsChecked || !_viewModel.IsSelectAllChecked)
                return;

            _viewModel.IsSelectAllChecked = false;
            View.SetSelectAllChecked(false);
        }
    }
}
