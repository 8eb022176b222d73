/*
 * Runs the info popup's paging. It loads pages into the view and registers page controls, and
 * tracks the current page as control clicks and swipes change it. Arrow clicks wrap around the
 * ends, while swipes stop at the ends. After each switch, every control is re-evaluated to decide
 * whether it is active. The page count comes from the number of controls, not from the number of
 * pages loaded.
 */
using System.Collections.Generic;
using System.IO;
using Autofac;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Input;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.TextValueFormatter.API;

namespace BRITEVEX.Saga.View.Info
{
  public class SagaInfoPopupPresenter : PresenterBase<ISagaInfoPopup>
  {
    public const int MaximumInfoPagesCount = 6;

    public const int ArrowsCount = 2;
    private const int FirstPage = 1;
    private SagaInfoControl[] _controls;
    private int _currentPage = FirstPage;

    public SagaInfoPopupPresenter(PresenterParameters parameters) : base(parameters)
    {
      // Subscribed here and removed in OnViewDispose.
      View.Swipe += OnSwipe;
    }

    /// <summary>
    /// Assumes one control per page plus the two arrows. For example, 6 controls means 4 pages.
    /// </summary>
    private int PagesCount => _controls.Length - ArrowsCount;

    public void WithPages(Dictionary<int, Stream> pages)
    {
      pages.Each(pageItem =>
      {
        View.AddPage(pageItem.Key, pageItem.Value);
      });
      View.ShowPage(FirstPage);
    }

    public void WithPageControls(SagaInfoControl[] controls)
    {
      _controls = controls;
      _controls.Each(ProcessControl);
      // Sets the initial active states for page 1, after all controls are registered.
      _controls.Each(OnPageSwitched);
    }

    private void ProcessControl(SagaInfoControl control)
    {
      control.Clicked += OnControlClicked;
      View.AddControl(control);
    }

    private void OnControlClicked(SagaInfoControlType type, int page = 0)
    {
      switch (type)
      {
        case SagaInfoControlType.ExactPage:
          SwitchPageTo(page);
          break;
        case SagaInfoControlType.Left:
          // The left arrow wraps: with 4 pages, pressing it on page 1 goes to page 4.
          SwitchPageTo(_currentPage == FirstPage ? PagesCount : _currentPage - 1);
          break;
        case SagaInfoControlType.Right:
          SwitchPageTo(_currentPage == PagesCount ? FirstPage : _currentPage + 1);
          break;
      }
    }

    private void SwitchPageTo(int page)
    {
      if (_controls.Length == 0)
        return;
      // The page number is taken as given, with no range check.
      _currentPage = page;
      View.ShowPage(_currentPage);
      _controls.Each(OnPageSwitched);
    }

    private void OnPageSwitched(SagaInfoControl control)
    {
      switch (control.Type)
      {
        case SagaInfoControlType.ExactPage:
          if (control.PageNumber == _currentPage)
            control.Activate();
          else
            control.Deactivate();
          break;
        case SagaInfoControlType.Left:
          if (_currentPage == FirstPage)
            control.Deactivate();
          else
            control.Activate();
          break;
        case SagaInfoControlType.Right:
          // The right arrow is deactivated on the last page, even though a click would wrap.
          if (_currentPage == PagesCount)
            control.Deactivate();
          else
            control.Activate();
          break;
      }
    }

    private void OnSwipe(SwipeDirection direction)
    {
      // Swiping right goes to the previous page and swiping left to the next, with no wrap past
      // either end.
      if (direction == SwipeDirection.Right && _currentPage != FirstPage)
      {
        OnControlClicked(SagaInfoControlType.Left);
      }
      else if (direction == SwipeDirection.Left && _currentPage != PagesCount)
      {
        OnControlClicked(SagaInfoControlType.Right);
      }
    }

    protected override void OnViewDispose()
    {
      // The null check covers the case where WithPageControls was never called.
      _controls?.Each(c => c.Clicked -= OnControlClicked);
      View.Swipe -= OnSwipe;
      base.OnViewDispose();
    }
  }
}
