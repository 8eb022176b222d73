/*
 * Shows the group's expand arrow only while the view model reports at least one visible item;
 * views without the arrow interface are skipped.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.Group
{
  public class InboxGroupExpandArrowPresenter : IInboxGroupPresenter
  {
    public void UpdateView(IInboxView view, InboxGroupViewModel viewModel)
    {
      IInboxExpandArrowView expandArrowView = view as IInboxExpandArrowView;
      if (expandArrowView == null)
        return;
      expandArrowView.SetArrowVisible(viewModel.AmountOfVisibleItems > 0);
    }
  }
}
