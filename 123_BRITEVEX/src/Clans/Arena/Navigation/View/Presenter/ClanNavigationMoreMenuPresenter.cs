/*
 * Tracks whether the more menu is open and toggles it. While the menu is open, a touch hook is
 * attached, and when the hook raises Canceled the menu is toggled shut. The flag is set before the
 * open transition is awaited and cleared on close, so a close during the transition stops the hook
 * from being attached.
 */
#region Using Directives
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Presenters.Presenter;
#endregion

namespace BRITEVEX.Clans.Arena.Navigation.View.Presenter
{
  public class ClanNavigationMoreMenuPresenter : PresenterBase<IClanNavigationPopup>, IClanNavigationMoreMenuPresenter
  {
    bool _isMoreMenuShown;

    readonly TouchHook _touchHookForMoreMenu;

    public ClanNavigationMoreMenuPresenter(PresenterParameters parameters, TouchHook.Factory touchHookFactory) : base(parameters)
    {
      // Each presenter owns one hook, named after this class.
      _touchHookForMoreMenu = touchHookFactory(nameof(ClanNavigationMoreMenuPresenter));
      _touchHookForMoreMenu.Canceled += OnTouchCanceled;
    }

    void OnTouchCanceled()
    {
      SwitchShowingMoreMenu();
    }

    /// <summary>
    /// When opening, the returned task completes after the open transition; when closing, it
    /// completes at once.
    /// </summary>
    public async Task SwitchShowingMoreMenu()
    {
      if (!_isMoreMenuShown)
      {
        await ShowMoreMenu();
      }
      else
      {
        CloseMoreMenuIfNeed();
      }
    }

    async Task ShowMoreMenu()
    {
      if (_isMoreMenuShown)
      {
        return;
      }

      _isMoreMenuShown = true;
      await View.ShowMoreMenu();
      // The hook is attached only after the open animation finishes, and only if the menu is still open.
      if (_isMoreMenuShown)
      {
        _touchHookForMoreMenu.Add();
      }
    }

    public void CloseMoreMenuIfNeed()
    {
      // Repeated calls do nothing while the menu is closed.
      if (!_isMoreMenuShown)
      {
        return;
      }

      // The hook is removed before the menu hides, and the flag is cleared last.
      _touchHookForMoreMenu.Remove();
      View.CloseMoreMenu();
      _isMoreMenuShown = false;
    }

    public void AddTouchHookIgnoredObject(AbstractNode node)
    {
      _touchHookForMoreMenu.AddIgnoredObjects(node);
    }

    protected override void OnViewDispose()
    {
      // The hook is disposed together with the view.
      _touchHookForMoreMenu.Dispose();
      base.OnViewDispose();
    }
  }
}
