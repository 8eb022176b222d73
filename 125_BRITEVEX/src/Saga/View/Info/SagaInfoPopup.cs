/*
 * Info popup that stores each page as a hidden image node and shows one page by matching node id.
 * It lays out page controls in a row that it centres. Swipes on the content area are forwarded
 * through the Swipe event. The constructor hooks the close button and touch handler, and Dispose
 * unhooks the touch handler.
 */
using System;
using System.IO;
using Autofac;
using JetBrains.Annotations;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.Saga.Assets;
using BRITEVEX.TextValueFormatter.API;

namespace BRITEVEX.Saga.View.Info
{
  [SceneResource(sceneName, ScreenConstructor.V3)]
  public class SagaInfoPopup : SagaPopupBase, ISagaInfoPopup
  {
    private const string sceneName = "Saga/Info/sceneInfo@.object";
    public WidgetNode _placeContent;
    public ControlNode _placeBtn;
    public ButtonNode _buttonX;

    public SagaInfoPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
    {
      HandleCloseButton(_buttonX, SagaPopupResult.Success);
      _placeContent.TouchEvent += OnTouchEvent;
      // The touchable area is copied from the content's bounds once, at construction.
      _placeContent.TouchableArea = _placeContent.BoundingRect;
    }

    public void AddPage(int page, Stream image)
    {
      // The id is built from the page number so that ShowPage can find the node. Pages are drawn
      // in page order.
      ImageStreamNode imageNode = new ImageStreamNode(Game)
      {
        Id = SagaDynamicAssets.GetInfoPage(page),
        DrawOrder = page,
        Hidden = true
      };
      imageNode.SetStream(image);
      _placeContent.AddChild(imageNode);
    }

    public void AddControl(SagaInfoControl control)
    {
      // Width of the controls already placed. For example, two 40-wide controls put the new one at
      // x 80.
      int sum = _placeBtn.Children.Sum(c => c.BoundingRect.Width);
      control.TransformModel.PositionX = sum;
      _placeBtn.AddChild(control);
      // Shifts the row by half the difference between its width after the add and the width of the
      // earlier controls.
      _placeBtn.TransformModel.PositionX = (_placeBtn.BoundingRect.Width - sum)/2f;
      // A skewed control is moved right by its own width.
      if (!control.TransformModel.SkewX.IsEqual(0))
        control.TransformModel.PositionX += control.BoundingRect.Width;
    }

    public void ShowPage(int currentPage)
    {
      _placeContent.Children.Each(page =>
      {
        // Every other page is hidden. If no id matches, all pages end up hidden.
        page.Hidden = page.Id != SagaDynamicAssets.GetInfoPage(currentPage);
      });
    }

    private void OnTouchEvent([NotNull] WidgetNode node, [NotNull] AbstractTouchEvent touch)
    {
      if (touch is SwipeEvent swipe)
      {
        Swipe(swipe.Direction);
      }
    }

    /// <summary>
    /// A no-op handler is attached at start, so raising the event needs no null check.
    /// </summary>
    public event Action<SwipeDirection> Swipe = direction => { };

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        _placeContent.TouchEvent -= OnTouchEvent;
      }

      base.Dispose(disposing);
    }

    public void ButtonX_NoSoundHover()
    {
      _buttonX.PostStateMachineEvent("noSoundHover");
    }

    public void ButtonX_YesSoundHover()
    {
      _buttonX.PostStateMachineEvent("yesSoundHover");
    }

    public void ButtonX_Up()
    {
      _buttonX.PostStateMachineEvent("up");
    }

    protected override void InitializeComponents()
    {
      // The nodes are looked up before base.InitializeComponents runs.
      _placeContent = _sceneObject.FindById<WidgetNode>("PlaceContent");
      _placeBtn = _sceneObject.FindById<ControlNode>("PlaceBtn");
      _buttonX = _sceneObject.FindById<ButtonNode>("buttonX");
      base.InitializeComponents();
    }
  }
}
