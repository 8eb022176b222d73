/*
 * Sets a URL-based icon on an inbox item whose data supplies one. The view must implement both the
 * dynamic icon and the inner image interfaces, though only the icon view is called.
 * InboxInnerImageBonusPresenter skips such data, so the two presenters never both set the image.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxInnerDynamicIconPresenter : IInboxInnerPresenter
    {
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
        {
            var iconView = view as IInboxDynamicIconView;
            var imageView = view as IInboxInnerImageView;
            var data = viewModel.Data as IInboxDynamicIconProvider;

            if (iconView == null || data == null || imageView == null)
            {
                return;
            }

            iconView.SetDynamicIcon(data.IconUrl, data.IsAvatarIcon);
        }
    }
}
