/*
 * Builds the free-spin and scatter animations around golden brick icons on the last reel and the
 * witch progressive state, the entry whose id is 2. OnInitialize creates a GoldenBrickAnimator for
 * the last reel. OnStart registers lazy scatter animations and subscribes to free-spin start/stop
 * and request entry. The brick balance animator exists only between StartFreeSpins and
 * StopFreeSpins, so the animations that call it need a round to have started. Both animation
 * builders share one outline. If the witch state is inactive, they skip the bricks. Otherwise they
 * may insert a brick transform before a step that updates the brick balance.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Games.Common;
using static BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
  internal class EnchantedOzFreespinAnimationComponent : FreespinAnimationComponent
  {
    /// <summary>
    /// Icon ID counted and located on the last reel.
    /// </summary>
    private const int GoldenBrickIconId = 19;
    private readonly Game _game;
    private readonly EnchantedOzEmeraldPanelComponent _panelComponent;
    private readonly EnchantedOzFreeSpinsMultiplierPanelComponent _witchPanel;
    private readonly FreeSpinsSoundWithStatesComponent _soundComponent;
    private readonly MachinesEventAggregator _eventAggregator;
    private ProgressAnimator _balanceAnimator;
    private GoldenBrickAnimator _animator;

    public EnchantedOzFreespinAnimationComponent(Game game, EnchantedOzEmeraldPanelComponent panelComponent,
      EnchantedOzFreeSpinsMultiplierPanelComponent witchPanel, FreeSpinsSoundWithStatesComponent soundComponent,
      MachinesEventAggregator eventAggregator) : base(null)
    {
      _game = game;
      _panelComponent = panelComponent;
      _witchPanel = witchPanel;
      _soundComponent = soundComponent;
      _eventAggregator = eventAggregator;
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      // ReelCount - 1 is the index of the last reel; with 5 reels, that is index 4.
      _animator = new GoldenBrickAnimator(GameEnvironment.ReelEngine, GameEnvironment.RootScene,
        GameEnvironment.ReelConfig.ReelCount - 1, GoldenBrickIconId);
    }

    protected override void OnStart()
    {
      base.OnStart();
      GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
      GameEnvironment.SlotState.StopFreeSpins += OnStopFreeSpins;
      StateMachine.StopToScatter.SetLazyAnimation(CreateScatterAnimation);
      StateMachine.StopToBeginFreeSpin.SetLazyAnimation(CreateScatterAnimation);
      // ParamedEntered passes the current and previous responses to SyncPanel.
      StateMachine.MakeRequest.ParamedEntered += SyncPanel;
    }

    protected override void OnStop()
    {
      GameEnvironment.SlotState.StartFreeSpins -= OnStartFreeSpins;
      GameEnvironment.SlotState.StopFreeSpins -= OnStopFreeSpins;
      StateMachine.MakeRequest.ParamedEntered -= SyncPanel;
      base.OnStop();
    }

    /// <summary>
    /// In regular free spins, rewinds the animator to its state before this spin's bricks and win,
    /// so the spin's animation can play forward from there. For example, progress 7 with two bricks
    /// on the last reel restores progress 5. A FreeSpinsAmount of 1000 with a win of 200 restores a
    /// balance of 800. The progress is read by position, index 1, not by id.
    /// </summary>
    private void SyncPanel(SpinResponseEx current, SpinResponseEx previous)
    {
      if (GameEnvironment.SlotState.IsRegularFreespins)
      {
        var progress = current.ProgressiveStates[1];
        int brickCount = current.ViewReels.Last().Count(i => i == EnchantedOzFreespinAnimationComponent.GoldenBrickIconId);
        _animator.Restore(progress.currentProgress - brickCount,
          current.FreeSpinsAmount - current.WinAmount);
      }
    }

    private void OnStartFreeSpins(SpinResponseEx spinResponseEx)
    {
      // Also read by position, index 1; the animation builders look the state up by id instead.
      NreProgressiveState progress = spinResponseEx.ProgressiveStates[1];
      _animator.Restore(progress.currentProgress, spinResponseEx.FreeSpinsAmount);
      // The balance animator starts at the round's FreeSpinsAmount and feeds each value to the
      // brick animator.
      _balanceAnimator = new ProgressAnimator(_game.FramePulse, spinResponseEx.FreeSpinsAmount,
        _animator.SetBalance);
    }

    private void OnStopFreeSpins(SpinResponseEx spinResponseEx)
    {
      _animator.Reset();
      // Disposed here; the next StartFreeSpins creates a new one.
      _balanceAnimator.Dispose();
    }

    protected override AbstractIntervalAction CreateFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
    {
      // The base free-spin animation is followed by the end blink of the win lines.
      var sil = new SequenceInterval(
        base.CreateFreeSpinAnimation(apb, response),
        RegularWildActionPlans.Line.EndBlink(GameEnvironment.LineRenderObject,
          GameEnvironment.GameConfig.FreeSpinConfig.BlinkDuration));
      // First throws InvalidOperationException if no state has id 2.
      NreProgressiveState witch =
        response.ProgressiveStates.First(p => p.id == 2);
      // When the witch state is inactive, the line animation plays alongside the witch bottom
      // panel animation and the brick animator is left untouched.
      if (!witch.isActive)
      {
        return new ParallelInterval(
          sil,
          _witchPanel.BuildBottomPanelAnimation(response)
        );
      }

      // Sets the brick animator's flag and counts the brick balance to FreeSpinsAmount over 500
      // ms, alongside the line animation.
      var parallel = new ParallelInterval(
        sil, new FuncIntervalAction(() =>
        {
          if (response != null)
          {
            _animator.SetFractFlag(response.FreeSpinsAmount);
            _balanceAnimator.Animate(response.FreeSpinsAmount, 500);
          }
        }));
      // Gives the row of the first brick on the last reel, or -1 if there is none.
      int brickReelIdx = response.ViewReels[GameEnvironment.ReelConfig.ReelCount - 1].IndexOf(
        EnchantedOzFreespinAnimationComponent.GoldenBrickIconId);

      // The transform is skipped when there is no brick, or when there are no checkpoints and
      // progress already equals progressiveSize.
      if (brickReelIdx == -1 ||
          ((witch.checkpoints == null || witch.checkpoints.Length == 0) &&
           witch.currentProgress == witch.progressiveSize))
      {
        return parallel;
      }
      // By default the transform uses the progress of the first active state, which need not be
      // the witch state.
      AbstractIntervalAction transform = _animator.CreateAnimation(brickReelIdx,
        response.ProgressiveStates.First(p => p.isActive).currentProgress);
      if (witch.checkpoints != null && witch.checkpoints.Length != 0)
      {
        // Only the first FREE_SPIN_REEL_CHANGE checkpoint is used, and its value must parse as an
        // int or int.Parse throws.
        NreCheckpoint[] reelChange = witch.checkpoints.Where(p => p.winType == "FREE_SPIN_REEL_CHANGE").ToArray();
        if (reelChange.Length != 0)
        {
          transform = _animator.CreateAnimation(brickReelIdx, witch.currentProgress, int.Parse(reelChange[0].value),
            response.ViewReels);
        }
      }
      // The sound is lowered and the bottom panel disabled for the transform, then both are
      // restored before the parallel step.
      return new SequenceInterval(
        new FuncIntervalAction(() => _soundComponent.LowSound()),
        new FuncIntervalAction(() => _eventAggregator.DisableBottomPanel.Raise()),
        transform,
        new FuncIntervalAction(() => _eventAggregator.EnableBottomPanel.Raise()),
        new FuncIntervalAction(() => _soundComponent.HighSound()),
        parallel
      );
    }

    private AbstractIntervalAction CreateScatterAnimation(SpinResponseEx response)
    {
      var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
      // Emeralds are added first, then the scatter line animation plays.
      var sil = new SequenceInterval(_panelComponent.BuildAddEmeraldsAction(response),
        apb.BuildScatterLineAnimation(response.WinLines, response.ViewReels,
          GetRegularSpinConfig(),
          GameEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel()));

      NreProgressiveState witch =
        response.ProgressiveStates.First(p => p.id == 2);
      if (!witch.isActive)
      {
        return sil;
      }
      // Unlike the free-spin builder, this does not check the response for null.
      var parallel = new ParallelInterval(sil, new FuncIntervalAction(() =>
        {
          _animator.SetFractFlag(response.FreeSpinsAmount);
          _balanceAnimator.Animate(response.FreeSpinsAmount, 500);
        }));
      int brickReelIdx = response.ViewReels[GameEnvironment.ReelConfig.ReelCount - 1].IndexOf(
        EnchantedOzFreespinAnimationComponent.GoldenBrickIconId);

      if (brickReelIdx == -1 ||
          ((witch.checkpoints == null || witch.checkpoints.Length == 0) &&
           witch.currentProgress == witch.progressiveSize))
      {
        return parallel;
      }
      AbstractIntervalAction transform = _animator.CreateAnimation(brickReelIdx,
        response.ProgressiveStates.First(p => p.isActive).currentProgress);
      if (witch.checkpoints != null && witch.checkpoints.Length != 0)
      {
        NreCheckpoint[] reelChange = witch.checkpoints.Where(p => p.winType == "FREE_SPIN_REEL_CHANGE").ToArray();
        if (reelChange.Length != 0)
        {
          transform = _animator.CreateAnimation(brickReelIdx, witch.currentProgress, int.Parse(reelChange[0].value),
            response.ViewReels);
        }
        else
        {
          // Used only when no reel-change checkpoint exists: a START_MINI_GAME checkpoint switches
          // to the final brick animation.
          reelChange = witch.checkpoints.Where(p => p.winType == "START_MINI_GAME").ToArray();
          if (reelChange.Length != 0)
          {
            transform = _animator.CreateFinalAnimation(brickReelIdx, witch.currentProgress);
          }
        }
      }
      // Unlike the free-spin builder, this sequence does not disable and re-enable the bottom
      // panel.
      return new SequenceInterval(
        new FuncIntervalAction(() => _soundComponent.LowSound()),
        transform,
        new FuncIntervalAction(() => _soundComponent.HighSound()),
        parallel
      );
    }
  }
}
