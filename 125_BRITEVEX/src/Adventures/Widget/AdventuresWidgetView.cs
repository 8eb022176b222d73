/*
 * Scene-backed lobby widget showing the Adventures logo and a countdown to the model's FinishTime.
 * A one-shot GameTimer is restarted on every tick while time remains, refreshing the text. Once
 * time runs out, the timer stops and the view raises AdventureTimedOut. The logo comes from
 * dynamic-asset customization through the Logo handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using SF.Common.View.Customization;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.TextResources;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Adventures.Widget
{
  [SceneResource("Adventures/Widget/sceneAdventuresWidget@.object", ScreenConstructor.Flex, SceneVersion.V3)]
  public class AdventuresWidgetView : WidgetViewBase<AdventuresWidgetModel>, ICustomizableViewItem
  {
    /// <summary>
    /// The first countdown text appears only after this delay, since the timer is started rather
    /// than fired immediately.
    /// </summary>
    private const int TimerShowDelayMs = 1000;
    public ButtonNode _adventuresWidgetBtn;
    public ContainerNode _logoContainer;
    public MultilineBitmapTextNode _timer;
    private readonly GameTimer _widgetTimer;
    private bool _isInitialized;

    /// <summary>
    /// Initialized to an empty delegate, so raising it with no subscribers does not throw.
    /// </summary>
    public event Action AdventureTimedOut = () => { };

    private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
    public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;

    private Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
    public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

    public AdventuresWidgetView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
    {
      (_adventuresWidgetBtn as WidgetNode).TouchEvent += (w, e) => e.FilterEvent<UpEvent>(WidgetClicked);
      _widgetTimer = new GameTimer(TimerShowDelayMs, GameTimer.TimerMode.Once);
      _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
      {
        { AdventuresDynamicAssetsComposer.Logo, x => x.AddCustomImage(_logoContainer) }
      };
    }

    protected override void UpdateView()
    {
      // UpdateView can run more than once; the flag keeps the timer subscribed and started only on
      // the first call.
      if (!_isInitialized)
      {
        _isInitialized = true;
        _widgetTimer.Elapsed += OnTimerTick;
        _widgetTimer.Start();
      }
    }

    private void OnTimerTick()
    {
      var timeLeft = Model.FinishTime - DateTime.UtcNow;
      if (timeLeft.Ticks > 0)
      {
        _timer.TextBlockRenderer.Text = TimeFormatter.FormatTimeToEnd(timeLeft.Ticks, AppResources.Adventures_Lobby_Icon_Timer_Days, AppResources.Adventures_Lobby_Icon_Timer_Day, "hh\\:mm\\:ss");
        // Once mode fires a single time, so restarting here keeps it ticking while time remains.
        _widgetTimer.Start();
      }
      else
      {
        StopTimer();
        // StopTimer runs first, so no further tick follows the timeout event.
        AdventureTimedOut();
      }
    }

    public void StopTimer()
    {
      if (_widgetTimer != null)
      {
        _widgetTimer.Stop();
        _widgetTimer.Elapsed -= OnTimerTick;
      }
    }

    public override void Dispose()
    {
      StopTimer();
      base.Dispose();
    }

    public void AdventuresWidgetBtn_Up()
    {
      _adventuresWidgetBtn.PostStateMachineEvent("up");
    }

    /// <summary>
    /// Looks up the button, then the logo container and timer text inside it, before the base
    /// initialization.
    /// </summary>
    protected override void InitializeComponents()
    {
      _adventuresWidgetBtn = _sceneObject.FindById<ButtonNode>("AdventuresWidgetBtn");
      _logoContainer = _adventuresWidgetBtn.FindById<ContainerNode>("LogoContainer");
      _timer = _adventuresWidgetBtn.FindById<MultilineBitmapTextNode>("timer");
      base.InitializeComponents();
    }
  }
}
