/*
 * Builds the clan navigation popup from a scene resource. It looks up named nodes in the loaded
 * scene, then creates three extra content containers next to the content holder so that callers
 * can place content in them. Navigation bar buttons are stacked vertically by an order index, and
 * each new more-menu button pushes the earlier ones upward. The visual states of the close button,
 * shadow and more menu are driven by posting named events to each node's state machine. Close
 * clicks, showing and disposal are reported through events, and listeners decide what happens.
 */
#region Using Directives
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
#endregion

namespace BRITEVEX.Clans.Arena.Navigation.View
{
  [SceneResource("Clans/NavigationBarVer2/sceneNavigationBar@.object")]
  public class ClanNavigationPopup : PopupV3<Unit>, IClanNavigationPopup
  {
    #region Events

    /// <summary>
    /// Each event starts with an empty delegate, so raising it needs no null check even when nobody
    /// has subscribed.
    /// </summary>
    public event Action ClosedButtonClicked = delegate { };
    public event Action PopupOnShow = delegate { };
    public event Action Disposing = delegate { };

    #endregion

    /// <summary>
    /// These containers are not in the scene; they are created in code and copy the content
    /// holder's transform and bounds.
    /// </summary>
    ContainerNode _mainContentContainer, _contentContainerOne, _contentContainerTwo;

    public ControlNode _contentHolder;
    public ButtonNode _closeBtn;
    public ControlNode _shadow;
    public ControlNode _moreMenu, _navigationBarHolder, _moreBtnHolder, _previewHolder;
    public RenderStatesNode _moreMenuBtnHolder;

    public ClanNavigationPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(
      node, contentManager)
    {
      // The constructor uses _closeBtn and _contentHolder, which are assigned in
      // InitializeComponents, so those fields must already be filled when the base constructor
      // returns.
      _closeBtn.Clicked += () => { ClosedButtonClicked(); };

      // The main container is added to the parent before the two navigation containers, so it
      // comes earlier among the parent's children.
      CreateMainHolder();
      CreateNavigationHolders();

      Id = "ClanNavigationPopup";
    }

    #region BuildUI

    void CreateNavigationHolders()
    {
      var positionX = _contentHolder.TransformModel.PositionX;
      var positionY = _contentHolder.TransformModel.PositionY;
      // The new position is one holder height below the holder's top. For example, a holder at Y
      // 100 with height 400 puts both containers at Y 500.
      var newPosition = new Vector2D(positionX, positionY + _contentHolder.BoundingRect.Height);

      // Both containers start at the same spot, and the Guid suffix gives each popup instance
      // unique Ids.
      _contentContainerOne = new ContainerNode(Game, new TransformModel(_contentHolder.TransformModel), 0)
      {
        BoundingRect = _contentHolder.BoundingRect,
        TransformModel =
        {
          Position = newPosition
        },
        Id = "ContentContainerOne_" + Guid.NewGuid()
      };

      // The cast expects the holder's parent to be a ContainerNode and throws InvalidCastException
      // otherwise.
      var parent = (ContainerNode) _contentHolder.Parent;

      parent.AddChild(_contentContainerOne);

      _contentContainerTwo = new ContainerNode(Game, new TransformModel(_contentHolder.TransformModel), 0)
      {
        BoundingRect = _contentHolder.BoundingRect,
        TransformModel =
        {
          Position = newPosition
        },
        Id = "ContentContainerTwo_" + Guid.NewGuid()
      };

      parent.AddChild(_contentContainerTwo);
    }

    void CreateMainHolder()
    {
      _mainContentContainer = new ContainerNode(Game, new TransformModel(_contentHolder.TransformModel), 0)
      {
        BoundingRect = _contentHolder.BoundingRect,
        Id = "MainContentContainer"
      };

      var parent = (ContainerNode) _contentHolder.Parent;

      parent.AddChild(_mainContentContainer);
    }

    public void AddNewNavigationBarButton(AbstractNode button, int order)
    {
      // The Y offset is the button's own height times its order. For example, a button of height
      // 80 with order 2 lands at Y 160, so this assumes every bar button has the same height.
      var pos = button.BoundingRect.Height * order;
      _navigationBarHolder.AddChild(button);
      button.TransformModel.PositionY = pos;
    }

    public void AddMoreButton(AbstractNode button)
    {
      _moreBtnHolder.AddChild(button);
    }

    public void AddMoreMenuButton(AbstractNode button)
    {
      // Every existing button moves up by the new button's height before the new one is added, so
      // the newest stays at its own position and older ones stack above it. For example, buttons
      // at 0 and -60 move to -60 and -120 when a button of height 60 is added.
      _moreMenuBtnHolder.Children.Each(existButton => existButton.TransformModel.PositionY -= button.BoundingRect.Height);
      _moreMenuBtnHolder.AddChild(button);
    }

    public Task ShowMoreMenu()
    {
      // The returned task lets ClanNavigationMoreMenuPresenter wait for the open transition before
      // it attaches its touch hook.
      return _moreMenu.PostStateMachineEventAsync("openMenu");
    }
    
    public void CloseMoreMenu()
    {
      // Closing posts hideMenu without waiting for it to finish.
      MoreMenu_HideMenu();
    }

    #endregion

    public override void OnShow()
    {
      base.OnShow();
      PopupOnShow();
    }

    public ContainerNode MainContentHolder => _mainContentContainer;

    public ContainerNode PreviewMyClanContentHolder => _previewHolder;

    public ContainerNode ContentHolderOne => _contentContainerOne;

    public ContainerNode ContentHolderTwo => _contentContainerTwo;

    public ButtonNode CloseBtn => _closeBtn;

    protected override void Dispose(bool disposing)
    {
      // Disposing is raised only for managed disposal, and before base disposal, so listeners
      // still see the popup intact.
      if (disposing)
      {
        Disposing();
      }

      base.Dispose(disposing);
    }

    public void HideNavigationBar()
    {
      _navigationBarHolder.Hidden = true;
    }

    public void ClosePopup()
    {
      // The popup carries no result, so it closes with Unit.Nothing.
      DoClose(Unit.Nothing);
    }

    public void CloseBtn_Up()
    {
      _closeBtn.PostStateMachineEvent("up");
    }

    public void Shadow_Empty()
    {
      _shadow.PostStateMachineEvent("empty");
    }

    public void Shadow_ShowShadow()
    {
      _shadow.PostStateMachineEvent("showShadow");
    }

    public void MoreMenu_Empty()
    {
      _moreMenu.PostStateMachineEvent("empty");
    }

    public void MoreMenu_OpenMenu()
    {
      _moreMenu.PostStateMachineEvent("openMenu");
    }

    public void MoreMenu_StaticMenu()
    {
      _moreMenu.PostStateMachineEvent("staticMenu");
    }

    public void MoreMenu_HideMenu()
    {
      _moreMenu.PostStateMachineEvent("hideMenu");
    }

    protected override void InitializeComponents()
    {
      _contentHolder = _sceneObject.FindById<ControlNode>("contentHolder");
      _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
      _shadow = _sceneObject.FindById<ControlNode>("shadow");
      _moreMenu = _sceneObject.FindById<ControlNode>("moreMenu");
      _navigationBarHolder = _sceneObject.FindById<ControlNode>("navigationBarHolder");
      _moreBtnHolder = _sceneObject.FindById<ControlNode>("moreBtnHolder");
      _previewHolder = _sceneObject.FindById<ControlNode>("previewHolder");
      // This holder is searched inside _moreMenu rather than the whole scene, so _moreMenu must be
      // assigned first.
      _moreMenuBtnHolder = _moreMenu.FindById<RenderStatesNode>("moreMenuBtnHolder");

      base.InitializeComponents();
    }
  }
}
