/*
 * Restores an interrupted respin when the state machine enters respin recovery from init, free
 * spin recovery or gift spin recovery. On such a transition it sets the recovery flag, appends a
 * win line built from the previous collapsed icons, and raises LinesCorrected. It then shows a
 * one-button popup whose texts depend on the active progressive state, and resumes the state
 * machine once the popup closes. AddLines also runs on every bonus-to-respin transition. The flag
 * stays set until a caller clears it with ResetRespinRecoveryActive.
 */
using System;
using System.Linq;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.Widgets;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
  class RespinRecoveryComponent : SlotComponentBase
  {
    readonly UIFactory _uiFactory;
    private readonly IOverlayFactory _loadingOverlayFactory;
    FreeFallGameStateMachine<SpinResponseEx> _jsm;
    /// <summary>
    /// Set by OnRecovery and cleared only by ResetRespinRecoveryActive; read through
    /// RespinRecoveryActive.
    /// </summary>
    private bool _respinRecoveryTriggered;

    /// <summary>
    /// Raised after every AddLines call, whether or not a line was actually appended.
    /// </summary>
    public event Action LinesCorrected;

    public RespinRecoveryComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory)
    {
      _uiFactory = uiFactory;
      _loadingOverlayFactory = loadingOverlayFactory;
      _respinRecoveryTriggered = false;
    }

    public bool RespinRecoveryActive
    {
      get
      {
        return _respinRecoveryTriggered;
      }
    }

    public void ResetRespinRecoveryActive()
    {
      _respinRecoveryTriggered = false;
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      _jsm = StateMachine as FreeFallGameStateMachine<SpinResponseEx>;
    }

    protected override void OnStart()
    {
      _jsm.InitToRespinRecovery.Triggered += OnRecovery;
      _jsm.FreespinRecoveryToRespinRecovery.Triggered += OnRecovery;
      _jsm.GiftSpinRecoveryToRespinRecovery.Triggered += OnRecovery;
      _jsm.BonusToRespin.Triggered += AddLines;
    }

    void AddLines(global::Monosyne.Events.Event @event)
    {
      // Always reads the response of the init-to-respin-recovery transition, also when called for
      // bonus-to-respin.
      var prevIcons = _jsm.InitToRespinRecovery.CurrentResponse.PreviousCollapsedIcons;

      // Some games have no previous icons. The algorithm works fine even without the line,
      // so we can just skip it
      if (prevIcons != null && prevIcons.Length != 0)
      {
        // The line lists each previous icon's reel position in array order.
        var positions = prevIcons.Select(p => p.positionOnReel);
        var line = new global::ReelsEngine.BaseGame.ReelNetAPI.Line
        {
          IconsIndexes = new System.Collections.Generic.List<int>(positions)
        };
        // The response is changed in place, so later readers of its WinLines see the extra line;
        // each call appends another one.
        _jsm.InitToRespinRecovery.CurrentResponse.WinLines.Add(line);
      }

      // notify that line added
      var handler = LinesCorrected;
      // The delegate is copied to a local first, so the null check and the call use the same
      // value.
      if (handler != null)
      {
        handler();
      }
    }

    protected override void OnStop()
    {
      _jsm.InitToRespinRecovery.Triggered -= OnRecovery;
      _jsm.FreespinRecoveryToRespinRecovery.Triggered -= OnRecovery;
      _jsm.GiftSpinRecoveryToRespinRecovery.Triggered -= OnRecovery;
      _jsm.BonusToRespin.Triggered -= AddLines;
    }

    async void OnRecovery(global::Monosyne.Events.Event obj)
    {
      // Set before the popup opens, so RespinRecoveryActive is already true while the popup is
      // shown.
      _respinRecoveryTriggered = true;

      AddLines(obj);

      // The texts come from the InitGame response, not from the transition's response; Item3 is
      // not used.
      var lines = CollectPopupData(StateMachine.InitGame.CurrentResponse);
      string title = lines.Item1;
      string recoveryMessage = lines.Item2;

      await this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(_loadingOverlayFactory,
        factory: () => _uiFactory.CreateAndInitialize<GenericPopup>()
          .WithOneButton(AppResources.Popups_sceneGenericPopup_centerButtonBtnName_Play, title)
          .WithText(recoveryMessage)
          .WithoutCloseButton());
      // Runs only after the popup task completes.
      StateMachine.Resume ();
    }

    /// <summary>
    /// Returns three empty strings when there is no response, no progressive states or no active
    /// state. Otherwise the first active state picks the set: id 1 gives the regular spin texts,
    /// and any other id gives the free spin texts.
    /// </summary>
    protected virtual Tuple<string, string, string> CollectPopupData(SpinResponseEx response)
    {
      if (response == null || response.ProgressiveStates == null || !response.ProgressiveStates.Any(p => p.isActive))
        return new Tuple<string, string, string>(string.Empty, string.Empty, string.Empty);

      var active = response.ProgressiveStates.First(p => p.isActive);

      // Regular spin
      if (active.id == 1)
        return RegularSpinDataSet;

      // Bonuses
      return FreeSpinDataSet;
    }

    /// <summary>
    /// Builds a new tuple on each read; the third item is always empty.
    /// </summary>
    protected Tuple<string, string, string> FreeSpinDataSet => new Tuple<string, string, string>(
      AppResources.Popups_sceneGenericPopup_title_FreeSpeenBonusRescue,
      AppResources.Popups_sceneGenericPopup_line0_FreeSpeenBonusRescueMessage,
      string.Empty
    );

    protected Tuple<string, string, string> RegularSpinDataSet => new Tuple<string, string, string>(
      AppResources.Popups_sceneGenericPopup_title_FreeFallRescue,
      AppResources.Popups_sceneGenericPopup_line0_FreeFallRescueMessage,
      string.Empty
    );
  }
}
