/*
 * Contract that pushes an inner item view model onto a view, using the texts source passed in.
 */
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter
{
    public interface IInboxInnerPresenter
    {
        void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts);
    }
}
