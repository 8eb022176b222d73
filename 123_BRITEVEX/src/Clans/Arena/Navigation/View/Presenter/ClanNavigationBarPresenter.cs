/*
 * Coordinates the clan navigation bar. Each added button is routed by its concrete type to the
 * bar, the more button or the more menu, and its clicks are turned into events that carry a
 * ClanNavigationType. Bar buttons are kept in two parallel lists, buttons and types, whose indices
 * must stay aligned because selection finds a type's index and reads the button at that index.
 * AddMoreMenuPresenter must be called before any button is added, because adding a button
 * registers it with that presenter's touch hook. External callers can change the selection, update
 * the wall counter and query a type's position.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Clans.Arena.Navigation.Config;
using BRITEVEX.Clans.Arena.Navigation.View.Buttons;
using BRITEVEX.Presenters.Presenter;
using SF.Common.Utils;
#endregion

namespace BRITEVEX.Clans.Arena.Navigation.View.Presenter
{
  public class ClanNavigationBarPresenter : PresenterBase<IClanNavigationPopup>, IClanNavigationBarPresenter
  {
    /// <summary>
    /// A logger is fetched on every access instead of being stored.
    /// </summary>
    XLog.Logger Log => XLog.LogManager.Default.GetLogger(nameof(ClanNavigationBarPresenter));

    IClanNavigationMoreMenuPresenter _moreMenuPresenter;

    #region Events

    public event Action<ClanNavigationType> MenuButtonClicked = delegate { };
    public event Action<ClanNavigationType> BarButtonClicked = delegate { };

    public event Action<ClanNavigationType> MenuButtonExternalSelected = delegate { };
    public event Action<ClanNavigationType> BarButtonExternalSelected = delegate { };

    #endregion

    /// <summary>
    /// This list's indices match _barButtonTypes one to one.
    /// </summary>
    readonly List<ClanNavigationBarButton> _sortedBarButtons = new List<ClanNavigationBarButton>();

    readonly List<ClanNavigationType> _barButtonTypes = new List<ClanNavigationType>();
    /// <summary>
    /// Bar and more-menu types are kept here in insertion order, and ButtonIndexOf reports
    /// positions in this combined list.
    /// </summary>
    readonly List<ClanNavigationType> _allButtonTypes = new List<ClanNavigationType>();

    /// <summary>
    /// Counts the bar buttons added so far and is used as each new bar button's vertical order.
    /// </summary>
    int _navigationButtonCount;

    ClanNavigationBarButton _wallButton;

    #region Init
    
    public ClanNavigationBarPresenter(PresenterParameters parameters) : base(parameters){}

    public IClanNavigationBarPresenter AddMoreMenuPresenter(IClanNavigationMoreMenuPresenter presenter)
    {
      _moreMenuPresenter = presenter;
      return this;
    }

    public void AddButtonToPanel(IClanNavigationButton button, ClanNavigationType buttonType)
    {
      // A button of any other type is ignored, but the MyClan reselection below still runs.
      switch (button)
      {
        case ClanNavigationMoreButton btn:
          AddMoreButton(btn);
          break;

        case ClanNavigationMoreMenuButton btn:
          AddMoreMenuButton(buttonType, btn);
          break;
          
        case ClanNavigationBarButton btn:
          AddBarButton(buttonType, btn);
          break;
      }

      // MyClan is reselected after every add, so until a MyClan bar button exists, each call logs
      // a warning.
      SelectBarButton(ClanNavigationType.MyClan);
    }
    
    #endregion

    public bool IsBarButton(ClanNavigationType type)
    {
      return _barButtonTypes.Contains(type);
    }

    void SelectBarButton(ClanNavigationType type)
    {
      // If a type was registered twice, IndexOf returns the first match, and that button is
      // selected.
      var index = _barButtonTypes.IndexOf(type);
      if (index >= 0)
      {
        var selectedButton = _sortedBarButtons[index];
        SwitchSelectionBarButton(selectedButton);
      }
      else
      {
        Log.Warn("Clan navigation button hasn't found.");
      }
    }

    void SwitchSelectionBarButton(IClanNavigationButton clickedButton)
    {
      foreach (var button in _sortedBarButtons)
      {
        // Buttons are compared by reference, so only the exact clicked instance becomes selected.
        if (button == clickedButton)
        {
          button.Select();
        }
        else
        {
          button.Unselect();
        }
      }
    }

    public void UnSelectBarButtons()
    {
      _sortedBarButtons.Each(button => button.Unselect());
    }

    void AddMoreButton(ClanNavigationMoreButton btn)
    {
      View.AddMoreButton(btn);
      _moreMenuPresenter.AddTouchHookIgnoredObject(btn.Button);

      btn.Clicked += MoreButtonClicked;
    }

    void AddMoreMenuButton(ClanNavigationType buttonType, ClanNavigationMoreMenuButton btn)
    {
      View.AddMoreMenuButton(btn);
      _allButtonTypes.Add(buttonType);
      _moreMenuPresenter.AddTouchHookIgnoredObject(btn.Button);

      btn.Clicked += (_) => { OnMenuButtonClicked(buttonType); };
    }

    void OnMenuButtonClicked(ClanNavigationType buttonType)
    {
      _moreMenuPresenter.CloseMoreMenuIfNeed();
      MenuButtonClicked(buttonType);
    }

    void AddBarButton(ClanNavigationType buttonType, ClanNavigationBarButton btn)
    {
      // The wall button is kept for the unread counter; a later Wall button replaces it.
      if (buttonType == ClanNavigationType.Wall)
      {
        _wallButton = btn;
      }

      View.AddNewNavigationBarButton(btn, _navigationButtonCount);
      _sortedBarButtons.Add(btn);
      _barButtonTypes.Add(buttonType);
      _allButtonTypes.Add(buttonType);

      // Multicast handlers run in subscription order, so the selection is updated before
      // BarButtonClicked listeners run.
      btn.Clicked += SwitchSelectionBarButton;
      btn.Clicked += (_) => { OnBarButtonClicked(buttonType); };

      _navigationButtonCount++;
    }

    void OnBarButtonClicked(ClanNavigationType buttonType)
    {
      _moreMenuPresenter.CloseMoreMenuIfNeed();
      if (!_barButtonTypes.Contains(buttonType))
      {
        return;
      }

      BarButtonClicked(buttonType);
    }

    void MoreButtonClicked(IClanNavigationButton button)
    {
      // The task returned by the toggle is not awaited here.
      _moreMenuPresenter.SwitchShowingMoreMenu();
    }

    #region For external control

    public void ExternalContentChange(ClanNavigationType type)
    {
      // MyClan is accepted even if no button of that type was added; it then takes the menu branch
      // unless it is a bar type.
      if (type == ClanNavigationType.MyClan || _allButtonTypes.Contains(type))
      {
        if (_barButtonTypes.Contains(type))
        {
          SelectBarButton(type);
          BarButtonExternalSelected(type);
        }
        else
        {
          // Types in NavigationTypesWithTransitionAnimation clear the bar selection, so no bar
          // button stays highlighted while menu content shows.
          if (ClanNavigationConfig.NavigationTypesWithTransitionAnimation.Contains(type))
          {
            UnSelectBarButtons();
          }
          
          MenuButtonExternalSelected(type);  
        }
      }
      else
      {
        Log.Warn($"Button with {type} type is not exist on navigation panel.");
      }
    }
    
    public void UpdateUnreadMessagesCounter(string unreadMessagesCountText)
    {
      // The call does nothing when no Wall button was added; null or empty text hides the counter.
      if (_wallButton == null)
      {
        return;
      }
      if (string.IsNullOrEmpty(unreadMessagesCountText))
      {
        _wallButton.HideCounter();
      }
      else
      {
        _wallButton.ShowAndChangeCounterText(unreadMessagesCountText);
      }
    }

    public int ButtonIndexOf(ClanNavigationType buttonType)
    {
      // Returns -1 when the type was never added.
      return _allButtonTypes.IndexOf(buttonType);
    }

    #endregion
  }
}
