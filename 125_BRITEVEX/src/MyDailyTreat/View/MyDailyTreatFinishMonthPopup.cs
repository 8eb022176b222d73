/*
 * Drives the month-completed popup scene: InitializeComponents finds the popup, its completed text
 * and the close button, and the constructor forwards close-button clicks to CloseClick and then at
 * once posts "show", so the popup appears as soon as it is built. The remaining methods post fixed
 * state-machine event names to the popup and button nodes.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.MyDailyTreat.View
{
  [SceneResource(
      "Popups/MyDailyTreat/sceneFinishMonthPopup@.object",
      ScreenConstructor.NodeAndContentManager,
      SceneVersion.Version1)]
  public class MyDailyTreatFinishMonthPopup : PopupV3<Unit>
  {
    public ControlNode _finishMonthPopup;
    public BitmapTextNode _txt_1_completed;
    public ButtonNode _btnClose;

    /// <summary>
    /// A public field rather than an event, so any caller can replace the handler outright; it
    /// starts as a no-op, so a click before assignment does nothing.
    /// </summary>
    public System.Action CloseClick = (System.Action)(() => {});

    public MyDailyTreatFinishMonthPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
      : base(rootNode, contentManager)
    {
      // _btnClose is assigned in InitializeComponents and must already be set here.
      this._btnClose.Clicked += (System.Action) (() => this.CloseClick());
      this.FinishMonthPopup_Show();
    }

    public void FinishMonthPopup_Default()
    {
      this._finishMonthPopup.PostStateMachineEvent("default");
    }

    public void FinishMonthPopup_Show()
    {
      this._finishMonthPopup.PostStateMachineEvent("show");
    }

    public void BtnClose_NoSoundHover()
    {
      this._btnClose.PostStateMachineEvent("noSoundHover");
    }

    public void BtnClose_YesSoundHover()
    {
      this._btnClose.PostStateMachineEvent("yesSoundHover");
    }

    public void BtnClose_Up()
    {
      this._btnClose.PostStateMachineEvent("up");
    }

    protected override void InitializeComponents()
    {
      this._finishMonthPopup = this._sceneObject.FindById<ControlNode>("FinishMonthPopup");
      this._txt_1_completed = this._finishMonthPopup.FindById<BitmapTextNode>("txt_1_completed");
      this._btnClose = this._finishMonthPopup.FindById<ButtonNode>("btnClose");
      base.InitializeComponents();
    }
  }
}
