/*
 * Contract that pushes a group view model onto an inbox view in one call.
 */
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter
{
    public interface IInboxGroupPresenter
    {
        void UpdateView(IInboxView view,InboxGroupViewModel viewModel);
    }
}
