/*
 * Shows the send gifts popup's friends in a scrolling table and filters it again as the player
 * types in the search box. The table is built on the first SetViewModel. After that, both a new
 * view model and a new search text rebuild the table's data model from the current friends and
 * search.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.GiftCoupons.View.SendGifts;
using BRITEVEX.GiftCoupons.View.SendGifts.Interface;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using SF.Common.View;

namespace BRITEVEX.GiftCoupons.Presenter
{
    /// <summary>
    /// The send gifts popup's list of friends: a table in the popup's scroll holder, one picker item a friend; the
    /// search text narrows it to the friends whose first or last name holds it.
    /// </summary>
    public class SendPopupScrollPresenter : PresenterBase<IGiftCouponSendPopupView>, ISendPopupPresenter
    {
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;
        private SendGiftViewModel _viewModel = SendGiftViewModel.Empty;
        private string _search = string.Empty;
        private TableNode _scroll;

        public SendPopupScrollPresenter(PresenterParameters parameters, IUIFactory uiFactory, ITableNodeFactory tableNodeFactory)
            : base(parameters)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
            View.SearchChanged += OnSearchChanged;
        }

        public Task SetViewModel(SendGiftViewModel viewModel)
        {
            _viewModel = viewModel;
            // Built only once: later view models reuse the same table, so the view gets a single
            // scroll.
            if (_scroll == null)
            {
                var binding = new DataViewBindingEx();
                binding.Bind<SendGiftFriendViewModel, GiftCouponFriendsPickerListItem>();
                binding.RegisterViewFactory(() => _uiFactory.CreateAndInitialize<GiftCouponFriendsPickerListItem>());
                _scroll = _tableNodeFactory.Create(binding, View.GetScrollSize());
                View.AddScroll(_scroll);
            }

            ShowFriends();
            return Task.CompletedTask;
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            View.SearchChanged -= OnSearchChanged;
        }

        private void OnSearchChanged(string text)
        {
            // Null search text counts as empty, which Matches treats as showing every friend.
            _search = text ?? string.Empty;
            // A search typed before the first view model is kept, and it is applied when
            // SetViewModel builds the table.
            if (_scroll != null)
                ShowFriends();
        }

        private void ShowFriends()
        {
            var friends = _viewModel.Friends.Where(Matches).ToArray();
            // A new list model holding only the filtered friends is set each time.
            _scroll.DataModel = new WrappedListModel<SendGiftFriendViewModel>(friends);
        }

        private bool Matches(SendGiftFriendViewModel friend)
        {
            // Whitespace-only search shows everyone. Otherwise the trimmed text must appear in
            // either name, ignoring case: "an" matches first name "Anna" or last name "Logan". A
            // null name counts as empty.
            return string.IsNullOrWhiteSpace(_search)
                   || (friend.FirstName ?? string.Empty).IndexOf(_search.Trim(), StringComparison.OrdinalIgnoreCase) >= 0
                   || (friend.LastName ?? string.Empty).IndexOf(_search.Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
