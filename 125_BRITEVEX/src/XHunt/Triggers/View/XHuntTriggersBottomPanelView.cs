/*
 * Wraps the arena bottom button panel scene. On construction it puts one sprite reference node
 * into each of four placeholders, so SetHuntIndication, SetActivateBg, SetActivateText and
 * SetArenaBg can swap their sheets later, and it forwards the pass and arena button clicks out as
 * events. Every other visual change here is made by posting a named event to the state machine of
 * the panel, the unlock indicator or one button. The node fields are looked up in
 * InitializeComponents and must already be set when the constructor body runs, because that body
 * adds children to them.
 */
using System;
using ContentSystem.Scenes;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;
using SF.Common.View.Sprite;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using BRITEVEX.XHunt.BottomPanel.View;

namespace BRITEVEX.XHunt.Triggers.View
{
  /// <summary>
  /// Ties this view to a scene resource; the ids searched in InitializeComponents refer to nodes of
  /// the loaded scene object.
  /// </summary>
  [SceneResource("XHunt/Arena/sceneXHuntArenaBtnPanel.object", ScreenConstructor.Common, SceneVersion.VGA)]
  public class XHuntTriggersBottomPanelView : UIControlV3, IXHuntTriggersBottomPanelView, IXHuntBottomPanelBuyView,
    IXHuntBottomPanelUpdateView, IXHuntBottomPanelArenaView
  {
    /// <summary>
    /// There is one reference node per dynamic image: hunt icon, activate background, activate text
    /// and arena background. Each is created once, and afterwards only its sprite sheet changes.
    /// </summary>
    private readonly SpriteFrameSheetReferenceNode _iconReferenceNode;
    private readonly SpriteFrameSheetReferenceNode _activateReferenceNode;
    private readonly SpriteFrameSheetReferenceNode _activateTextReferenceNode;
    private readonly SpriteFrameSheetReferenceNode _arenaReferenceNode;

    /// <summary>
    /// Events start with an empty handler, so raising them with no subscribers does not throw a
    /// NullReferenceException.
    /// </summary>
    public event Action BuySlotoPassClicked = () => { };
    public event Action GoToArenaClicked = () => { };
    public event Action Closed = () => { };

    /// <summary>
    /// These public node fields are filled by InitializeComponents, which finds each one in the
    /// scene by id.
    /// </summary>
    public ControlNode _btnPanel;
    public ButtonNode _missionsBtn;
    public ButtonNode _slotopassBtn;
    public ControlNode _indUnlock;
    public ButtonNode _arenaBtn;
    public ContainerNode _huntIconPlaceholder;
    public BitmapTextNode _missionsTxt;
    public ContainerNode _dynamicBtn1Placeholder;
    public ContainerNode _dynamicBtn1TxtPlaceholder;
    public BitmapTextNode _txtUnlock;
    public BitmapTextNode _backTxt;
    public ContainerNode _missionsBtndynamicBtn2Placeholder;
    public ContainerNode _arenaBtndynamicBtn2Placeholder;

    public XHuntTriggersBottomPanelView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
    {
      // Each reference node is parented under its placeholder, so the sprite set later is drawn
      // inside that placeholder.
      _iconReferenceNode = new SpriteFrameSheetReferenceNode(Game);
      _huntIconPlaceholder.AddChild(_iconReferenceNode);

      _activateReferenceNode = new SpriteFrameSheetReferenceNode(Game);
      _dynamicBtn1Placeholder.AddChild(_activateReferenceNode);

      _activateTextReferenceNode = new SpriteFrameSheetReferenceNode(Game);
      _dynamicBtn1TxtPlaceholder.AddChild(_activateTextReferenceNode);

      _arenaReferenceNode = new SpriteFrameSheetReferenceNode(Game);
      _arenaBtndynamicBtn2Placeholder.AddChild(_arenaReferenceNode);
      
      // Clicks are wrapped in lambdas, so whoever subscribes to the public events at click time is
      // invoked, not a handler captured once here.
      _slotopassBtn.Clicked += () => BuySlotoPassClicked();
      _arenaBtn.Clicked += () => GoToArenaClicked();
    }

    protected override void Dispose(bool disposing)
    {
      // On explicit disposal the view first removes itself from its parent node, then lets the
      // base class release the rest.
      if (disposing) this.DetachFromParent();

      base.Dispose(disposing);
    }

    public void SetHuntIndication(SpriteFrameSheet sprite)
    {
      _iconReferenceNode.SetSpriteFrameSheet(sprite);
    }

    public void SetActivateBg(SpriteFrameSheet sprite)
    {
      _activateReferenceNode.SetSpriteFrameSheet(sprite);
    }

    public void SetActivateText(SpriteFrameSheet sprite)
    {
      _activateTextReferenceNode.SetSpriteFrameSheet(sprite);
    }

    /// <summary>
    /// showPass picks between two panel layouts. False posts "triggers" and hides the unlock
    /// indicator; true posts "triggersPass" and plays the indicator's "appearTrigger" event.
    /// </summary>
    public void SetButtonsState(bool showPass, bool hasTriggers)
    {
      if (!showPass)
      {
        BtnPanel_Triggers();
        IndUnlock_Hide();
      }
      else
      {
        BtnPanel_TriggersPass();
        IndUnlock_AppearTrigger();
      }
    }

    public void SetArenaBg(SpriteFrameSheet sprite)
    {
      _arenaReferenceNode.SetSpriteFrameSheet(sprite);
    }

    /// <summary>
    /// Raises Closed only; it does not hide or dispose the view itself.
    /// </summary>
    public void Close()
    {
      Closed();
    }

    /// <summary>
    /// Each of these one-line methods posts a fixed event name to one node's state machine, and
    /// that state machine decides the resulting transition.
    /// </summary>
    public void BtnPanel_BtnPanelShow() => this._btnPanel.PostStateMachineEvent("btnPanelShow");
    public void BtnPanel_BtnPanelStatic() => this._btnPanel.PostStateMachineEvent("btnPanelStatic");
    public void BtnPanel_BtnPanelHide() => this._btnPanel.PostStateMachineEvent("btnPanelHide");
    public void BtnPanel_ArenaPass() => this._btnPanel.PostStateMachineEvent("arenaPass");
    public void BtnPanel_ArenaPassOnly() => this._btnPanel.PostStateMachineEvent("arenaPassOnly");
    public void BtnPanel_Arena() => this._btnPanel.PostStateMachineEvent("arena");
    public void BtnPanel_TriggersPass() => this._btnPanel.PostStateMachineEvent("triggersPass");
    public void BtnPanel_Triggers() => this._btnPanel.PostStateMachineEvent("triggers");
    public void MissionsBtn_NoSoundHover() => (this._missionsBtn as ControlNode).PostStateMachineEvent("noSoundHover");
    public void MissionsBtn_YesSoundHover() => (this._missionsBtn as ControlNode).PostStateMachineEvent("yesSoundHover");
    public void MissionsBtn_Up() => (this._missionsBtn as ControlNode).PostStateMachineEvent("up");
    public void MissionsBtn_Dis() => (this._missionsBtn as ControlNode).PostStateMachineEvent("dis");
    public void SlotopassBtn_NoSoundHover() => (this._slotopassBtn as ControlNode).PostStateMachineEvent("noSoundHover");
    public void SlotopassBtn_YesSoundHover() => (this._slotopassBtn as ControlNode).PostStateMachineEvent("yesSoundHover");
    public void SlotopassBtn_Up() => (this._slotopassBtn as ControlNode).PostStateMachineEvent("up");
    public void SlotopassBtn_Dis() => (this._slotopassBtn as ControlNode).PostStateMachineEvent("dis");
    public void IndUnlock_Static() => this._indUnlock.PostStateMachineEvent("static");
    public void IndUnlock_Disappear() => this._indUnlock.PostStateMachineEvent("disappear");
    public void IndUnlock_Hide() => this._indUnlock.PostStateMachineEvent("hide");
    public void IndUnlock_Appear() => this._indUnlock.PostStateMachineEvent("appear");
    public void IndUnlock_DisappearTrigger() => this._indUnlock.PostStateMachineEvent("disappearTrigger");
    public void IndUnlock_AppearTrigger() => this._indUnlock.PostStateMachineEvent("appearTrigger");
    public void ArenaBtn_NoSoundHover() => (this._arenaBtn as ControlNode).PostStateMachineEvent("noSoundHover");
    public void ArenaBtn_YesSoundHover() => (this._arenaBtn as ControlNode).PostStateMachineEvent("yesSoundHover");
    public void ArenaBtn_Up() => (this._arenaBtn as ControlNode).PostStateMachineEvent("up");
    public void ArenaBtn_Dis() => (this._arenaBtn as ControlNode).PostStateMachineEvent("dis");
    
    /// <summary>
    /// Lookups go from the scene object down: btnPanel first, then the buttons and indicator inside
    /// it, then their children, so each parent field is set before it is searched. Two fields come
    /// from the same id "dynamicBtn2Placeholder" because each search is limited to a different
    /// button. The base call runs after all fields are set.
    /// </summary>
    protected override void InitializeComponents()
    {
      this._btnPanel = this._sceneObject.FindById<ControlNode>("btnPanel");
      this._missionsBtn = this._btnPanel.FindById<ButtonNode>("MissionsBtn");
      this._slotopassBtn = this._btnPanel.FindById<ButtonNode>("SlotopassBtn");
      this._indUnlock = this._btnPanel.FindById<ControlNode>("indUnlock");
      this._arenaBtn = this._btnPanel.FindById<ButtonNode>("arenaBtn");
      this._huntIconPlaceholder = this._missionsBtn.FindById<ContainerNode>("huntIconPlaceholder");
      this._missionsTxt = this._missionsBtn.FindById<BitmapTextNode>("MissionsTxt");
      this._dynamicBtn1Placeholder = this._slotopassBtn.FindById<ContainerNode>("dynamicBtn1Placeholder");
      this._dynamicBtn1TxtPlaceholder = this._slotopassBtn.FindById<ContainerNode>("dynamicBtn1TxtPlaceholder");
      this._txtUnlock = this._indUnlock.FindById<BitmapTextNode>("txtUnlock");
      this._backTxt = this._arenaBtn.FindById<BitmapTextNode>("backTxt");
      this._missionsBtndynamicBtn2Placeholder = this._missionsBtn.FindById<ContainerNode>("dynamicBtn2Placeholder");
      this._arenaBtndynamicBtn2Placeholder = this._arenaBtn.FindById<ContainerNode>("dynamicBtn2Placeholder");
      base.InitializeComponents();
    }
  }
}
