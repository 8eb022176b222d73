/*
 * Runs the bottom panel used during the witch free-spin round. OnInitialize finds the scene nodes
 * and builds the panel, the spin/stop presenter and, if enabled, autospin. OnStart subscribes to
 * the start and stop of general free spins and to request start, and OnStop removes the same
 * handlers. The class keeps its own running total win and balance. ResetValues sets them when a
 * round starts, and BuildBottomPanelAnimation and BonusGameEndedEvent raise them. Show and Hide do
 * nothing; the panel changes look by posting "witch" or "emerald" to the bottom_panel node.
 */
using EventBus;
using Monosyne.Utils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.UI.Panels;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
  public class EnchantedOzFreeSpinsMultiplierPanelComponent : DefaultBottomPanelComponent
  {
    private readonly Game _game;
    private readonly IBalanceProvider _balanceProvider;
    private readonly MachinesEventAggregator _eventAggregator;
    private ControlNode _sceneHolder;
    private CustomSpinStopPanel _spinStopPanel;
    private FreeSpinBottomPanel _panel;
    private ProgressAnimator _balanceAnimator;
    /// <summary>
    /// Running total for the round. It starts at the response's FreeSpinsAmount and rises with each
    /// win.
    /// </summary>
    private double _totalWin;
    /// <summary>
    /// Display balance taken at round start plus each win added in BuildBottomPanelAnimation. It is
    /// not re-read from the provider during the round.
    /// </summary>
    private double _balance;
    /// <summary>
    /// Node whose "playState" enter action sets how long the multiplier effect plays.
    /// </summary>
    private ControlNode _multiplier;

    private readonly AutospinFeature _autospinFeature;
    private IBottomPanelButtonsPresenter _spinStopPresenter;

    public EnchantedOzFreeSpinsMultiplierPanelComponent(Game game, IBalanceProvider balanceProvider,
      MachinesEventAggregator eventAggregator,
      AutospinFeature autospinFeature) : base(eventAggregator)
    {
      _game = game;
      _balanceProvider = balanceProvider;
      _eventAggregator = eventAggregator;
      _autospinFeature = autospinFeature;
    }

    protected override void Show()
    {
    }

    protected override void Hide()
    {
    }

    /// <summary>
    /// The panel wrapping spinWitch_btn. It is null until OnInitialize has run.
    /// </summary>
    protected override ISpinStopClickProvider ClickProvider
    {
      get { return _spinStopPanel; }
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      _sceneHolder = GameEnvironment.RootScene.BfSearch<ControlNode>("bottom_panel");
      _panel = new FreeSpinBottomPanel(_sceneHolder);
      // Starts from the current display balance and pushes each animated value to the panel.
      _balanceAnimator = new ProgressAnimator(_game.FramePulse, _balanceProvider.Balance.DisplayBalance,
        v => { _panel.SetBalance(v); });
      var button = GameEnvironment.RootScene.BfSearch<ButtonNode>("spinWitch_btn");
      _spinStopPanel = new CustomSpinStopPanel(button);
      _spinStopPresenter = new SpinStopPresenter(ItemFactory, _spinStopPanel, _spinStopPanel, this, BottomPanelSounds, _eventAggregator);
      RegisterSpinBlock(_spinStopPresenter);
      _multiplier = GameEnvironment.RootScene.BfSearch<ControlNode>("multiplier_anim");
      // Autospin is registered only when the feature is enabled for this GameId.
      if (_autospinFeature.IsAutospinEnable(this.GameId))
      {
        RegisterAutospin(new AutoSpinPresenter(ItemFactory, _spinStopPanel, this,
          _autospinFeature.GetAutospinValues(GameId), _autospinFeature, _eventAggregator, GameEnvironment.SlotState));
      }
    }

    protected override void OnDispose()
    {
      // Disposes the animator before the base class is torn down.
      _balanceAnimator.Dispose();
      base.OnDispose();
    }

    protected override bool HandleEvent(IEvent e)
    {
      if (e is BonusGameEndedEvent)
      {
        // Adds both the bonus win and the current response's win. For example, a total of 100, a
        // bonus win of 20 and a response win of 5 give 125.
        _totalWin += ((BonusGameEndedEvent) e).WinAmount;
        _totalWin += StateMachine.MakeRequest.CurrentResponse.WinAmount;
        _panel.SetTotalWin(_totalWin);
      }
      return base.HandleEvent(e);
    }

    protected override void OnStart()
    {
      // Every subscription made here has a matching removal in OnStop, which stops handlers from
      // stacking up over repeated starts.
      GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreespins;
      GameEnvironment.SlotState.StopGeneralFreeSpins += OnEndFreespins;
      StateMachine.BeginMakeRequest.Entering += OnStartMakeRequest;
      base.OnStart();
    }

    protected override void OnStop()
    {
      GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreespins;
      GameEnvironment.SlotState.StopGeneralFreeSpins -= OnEndFreespins;
      StateMachine.BeginMakeRequest.Entering -= OnStartMakeRequest;
      base.OnStop();
    }

    private void OnStartFreespins(SpinResponseEx spinResponseEx)
    {
      // For progressive spins, the panel state, bottom panel, cheat area and values are all left
      // unchanged. OnEndFreespins has no such check.
      if (EnchantedOzUtils.IsProgressiveSpins(spinResponseEx))
        return;
      _sceneHolder.PostStateMachineEvent("witch");
      _eventAggregator.HideBottomPanel.Raise();
      _eventAggregator.DisableCheatArea.Raise();
      ResetValues(spinResponseEx);
    }

    private void OnEndFreespins(SpinResponseEx spinResponseEx)
    {
      // Reverses OnStartFreespins: it restores the "emerald" state, shows the main bottom panel
      // and enables the cheat area again.
      _sceneHolder.PostStateMachineEvent("emerald");
      _eventAggregator.ShowBottomPanel.Raise();
      _eventAggregator.EnableChaetArea.Raise();
    }

    private void OnStartMakeRequest()
    {
      // Clears the per-spin win at the start of every request, so the previous spin's win is not
      // left on screen.
      _panel.SetWin(0);
    }

    private void ResetValues(SpinResponseEx current)
    {
      _totalWin = current.FreeSpinsAmount;
      _balance = _balanceProvider.Balance.DisplayBalance;
      _panel.SetWin(0);
      _panel.SetTotalWin(_totalWin);
      _panel.SetBalance(_balanceProvider.Balance.DisplayBalance);
      _panel.SetMultiplier(current.FreeSpinsMultiplier);
      // The text nodes get a comma-separated "X" label, while SetMultiplier receives the raw
      // number.
      var mtns = _sceneHolder.FindAllById<BitmapTextNode>("multiplier_text");
      mtns.ForEach(
        mtn => mtn.TextLineRenderer.Text = "X" + current.FreeSpinsMultiplier.ToCommaSeparatedString());
    }

    /// <summary>
    /// The running totals change when this method builds the animation, not when the animation
    /// plays. For example, a win of 300 at multiplier 3 counts the win from 0 to 100 in 500 ms,
    /// plays the multiplier effect, then counts from 100 to 300 in 500 ms. Next, the total win and
    /// the balance rise by 300 together over 500 ms, followed by a 750 ms hold. The spin button
    /// stays disabled for the whole sequence.
    /// </summary>
    public AbstractIntervalAction BuildBottomPanelAnimation(SpinResponseEx response)
    {
      // With no win lines, only the no-win delay is returned and the totals stay as they are.
      if (response.WinLines.Count == 0)
      {
        return new EmptyIntervalAction().WithDuration(GameEnvironment.GameConfig.FreeSpinConfig.NoWinDelay);
      }

      double newWinAmount = response.WinAmount;
      // This is the base win shown before the multiplier is applied.
      double newWinAmountWithoutMultiplier = newWinAmount/response.FreeSpinsMultiplier;
      double prevTotalWin = _totalWin;
      _totalWin += newWinAmount;
      double prevBalance = _balance;
      _balance += newWinAmount;
      var showNewWinAmountMultiplier = new InterpolateIntervalAction<double>().WithParameters(
        500, 0f, newWinAmountWithoutMultiplier, MathHelper.LinearInterpolation);
      showNewWinAmountMultiplier.ValueChange += v => { _panel.SetWin(v); };
      AbstractIntervalAction playMultiplier = new EmptyIntervalAction();
      // At a multiplier of 1 this step stays empty. Otherwise it enters playState, waits that
      // state's enter duration, then returns to "default".
      if (response.FreeSpinsMultiplier > 1)
      {
        float stateDuration = _multiplier.StateMachine.FindStateById("playState").EnterAction.DurationInMilliseconds;
        playMultiplier = new SequenceInterval(
          new FuncIntervalAction(() => { _multiplier.PostStateMachineEvent("playState"); }),
          new EmptyIntervalAction().WithDuration(stateDuration),
          new FuncIntervalAction(() => { _multiplier.PostStateMachineEvent("default"); })
        );
      }
      var showNewWinAmount = new InterpolateIntervalAction<double>().WithParameters(
        500, newWinAmountWithoutMultiplier, newWinAmount, MathHelper.LinearInterpolation);
      showNewWinAmount.ValueChange += v => { _panel.SetWin(v); };

      var showNewTotalWinAmount = new InterpolateIntervalAction<double>().WithParameters(
        500, prevTotalWin, _totalWin, MathHelper.LinearInterpolation);
      showNewTotalWinAmount.ValueChange += v => { _panel.SetTotalWin(v); };
      var showNewBalance = new InterpolateIntervalAction<double>().WithParameters(
        500, prevBalance, _balance, MathHelper.LinearInterpolation);
      showNewBalance.ValueChange += v => { _panel.SetBalance(v); };
      // The total-win and balance counters run side by side with the same 500 ms duration.
      var parallelIAs = new ParallelInterval(showNewTotalWinAmount, showNewBalance);

      return new SequenceInterval(
        new FuncIntervalAction(() => _spinStopPresenter.Item.Disable()),
        showNewWinAmountMultiplier,
        playMultiplier,
        showNewWinAmount,
        parallelIAs,
        new EmptyIntervalAction().WithDuration(750),
        new FuncIntervalAction(() => _spinStopPresenter.Item.Enable())
      );
    }
  }
}
