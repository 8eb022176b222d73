/*
 * Scene-backed control for the album's WOS indication, serving both as the presenter's view and as
 * the countdown's ITimerView. Button clicks are logged to analytics and then raised again as
 * IndicationClicked. SetState drives the timer node's state machine and SetTimer writes the
 * countdown text. SetActive only hides or shows the whole control.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View
{
  [MultiSceneResource(SceneVersion.ExtraLarge, 
    @"SlotoCardsVer2/Album/Icons/sceneSCAlbumWoS.object", 
    @"SlotoCardsVer2/Album/Icons/sceneSCAlbumNewWoS.object"
  )]
  [SceneResource(@"SlotoCardsVer2/Album/Icons/sceneSCAlbumWoS.object", ScreenConstructor.FullScreen, SceneVersion.ExtraLarge)]
  public class AlbumWosIndicationView: UIControlV3, IAlbumWosIndicationView, ITimerView
  {
    /// <summary>
    /// Starting with an empty handler lets the click lambda raise the event without a null check.
    /// </summary>
    public event Action IndicationClicked = () => { };

    
    public ButtonNode _wosBtn;


    public ControlNode _wos_timer;


    public ContainerNode _timer_container;


    public BitmapTextNode _timerTxt;
    private IAlbumIndicationAnalytics _analytics;

    public AlbumWosIndicationView(
      ContainerNode rootNode,
      IHierarchicContentManager contentManager,
      IAlbumIndicationAnalytics analytics) : base(rootNode, contentManager)
    {
      // The handler hooks _wosBtn, which InitializeComponents assigns, so that lookup must already
      // have run when this body executes.
      _wosBtn.Clicked += () =>
      {
        analytics.LogOnWosIndicationClick();
        IndicationClicked();
      };
    }
    
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The control is removed from its parent node only on explicit disposal, and then the base
        // disposal runs.
        this.DetachFromParent();
      }

      base.Dispose(disposing);
    }

    public void SetActive(bool active)
    {
      Hidden = !active;
    }

    public void SetState(WosIndicationViewState state)
    {
      // ShowWheelOfStars is posted first on every call, followed by the event for the given state;
      // a value that matches neither case leaves only that first event posted.
      Wos_timer_ShowWheelOfStars();
      switch (state)
      {
        case WosIndicationViewState.Active:
          Wos_timer_ShowWheelOfStarsWithoutTimer();
          break;
        case WosIndicationViewState.Cooldown:
          Wos_timer_ShowTimer();
          break;
      }
    }

    public void SetTimer(string timerStr)
    {
      _timerTxt.TextLineRenderer.Text = timerStr;
    }

    
    public void WosBtn_Up()
    {
      this._wosBtn.PostStateMachineEvent("up");
    }

    
    public void WosBtn_Up1()
    {
      this._wosBtn.PostStateMachineEvent("up_1");
    }

    
    public void Wos_timer_ShowTimer()
    {
      this._wos_timer.PostStateMachineEvent("ShowTimer");
    }

    
    public void Wos_timer_ShowWheelOfStars()
    {
      this._wos_timer.PostStateMachineEvent("ShowWheelOfStars");
    }

    
    public void Wos_timer_ShowWheelOfStarsWithoutTimer()
    {
      this._wos_timer.PostStateMachineEvent("ShowWheelOfStarsWithoutTimer");
    }

    
    public void Wos_timer_ShowTimerDis()
    {
      this._wos_timer.PostStateMachineEvent("ShowTimerDis");
    }

    
    /// <summary>
    /// Each lookup searches inside the node found just before it, so the order wosBtn, wos_timer,
    /// timer_container, TimerTxt has to stay as it is.
    /// </summary>
    protected override void InitializeComponents()
    {
      this._wosBtn = _sceneObject.FindById<ButtonNode>("wosBtn");
      this._wos_timer = this._wosBtn.FindById<ControlNode>("wos_timer");
      this._timer_container = this._wos_timer.FindById<ContainerNode>("timer_container");
      this._timerTxt = this._timer_container.FindById<BitmapTextNode>("TimerTxt");
      base.InitializeComponents();
    }
  }
}
