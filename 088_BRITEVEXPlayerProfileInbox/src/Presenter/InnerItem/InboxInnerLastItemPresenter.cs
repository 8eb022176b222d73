/*
 * Marks whether an inbox item is the last in its list. Any data type is accepted; only the view
 * must implement IInboxLastItemView, and IsLastItem is passed through unchanged.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxInnerLastItemPresenter : IInboxInnerPresenter
    {
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
        {
            var lastItemView = view as IInboxLastItemView;
            if (lastItemView == null)
            {
                return;
            }

            lastItemView.SetLastItem(viewModel.IsLastItem);
        }
    }
}
