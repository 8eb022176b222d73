/*
 * Shows the bonus popups that follow a scatter and steers the game state machine according to
 * their results. Entering the Scatter state runs ShowPopup, which picks a popup by MinigameId. The
 * emerald-panel component can also fire ShowEmeraldBonus directly into ShowEmeraldBonusPopup.
 * Every popup is awaited through CreateAndShowPopup with the loading overlay. After a popup, its
 * branch calls DoStart or Resume to let the state machine continue.
 */
using Core;
using Monosyne;
using Monosyne.Actions.Instant;
using Monosyne.Core.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Components.Popups;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.PopupComponents;
using System;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    internal class EnchantedOzPopupComponent : SlotComponentBase
    {
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly EnchantedOzEmeraldPanelComponent _panelComponent;
        private readonly EnchantedOzBalanceComponent _balanceComponent;
        private readonly ScatterMinigameRequestorComponent _minigameRequestorComponent;
        public EnchantedOzPopupComponent(IOverlayFactory loadingOverlayFactory, EnchantedOzEmeraldPanelComponent panelComponent,
            EnchantedOzBalanceComponent balanceComponent, ScatterMinigameRequestorComponent minigameRequestorComponent)
        {
            _loadingOverlayFactory = loadingOverlayFactory;
            _panelComponent = panelComponent;
            _balanceComponent = balanceComponent;
            _minigameRequestorComponent = minigameRequestorComponent;
        }
        protected override void OnInitialize()
        {
            SetViewContext(GameViewContext);
            // Subscribed once in OnInitialize rather than in OnStart, so the emerald panel can
            // open the bonus popup independently of the Scatter subscription.
            _panelComponent.ShowEmeraldBonus += ShowEmeraldBonusPopup;
        }
        protected override void OnStart()
        {
            StateMachine.Scatter.ParamedEntered += ShowPopup;
        }
        protected override void OnStop()
        {
            StateMachine.Scatter.ParamedEntered -= ShowPopup;
        }

        /// <summary>
        /// async void event handler. The state machine stays in Scatter until a branch calls
        /// DoStart or Resume after its popup. A MinigameId outside 1 to 3 matches no case, so
        /// nothing here resumes it.
        /// </summary>
        private async void ShowPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            switch (current.MinigameId)
            {
                //flying witch freespins
                case 1:
                {
                    var result = await this.CreateAndShowPopup<SpinMiniGameWinResponse, AbstractNode>(_loadingOverlayFactory,
                        () => MachinesUIFactory.CreateAndInitialize<EnchantedOzWitchPopup>()
                            .WithParams(current, _minigameRequestorComponent, 1));

                    // Free spins start only when the popup completed and returned a result. A
                    // cancelled or empty result resumes the state machine without them.
                    if (result.IsCompleted && result.Result != null)
                    {
                        // The scatter response is overwritten with the popup's outcome before
                        // DoStart. For example, a result of 10 spins at multiplier 2 makes this
                        // response a fresh, non-gift start of 10 free spins at x2.
                        current.FreeSpins.Count = result.Result.WinFreeSpinsCount;
                        current.FreeSpins.IsGift = false;
                        current.FreeSpins.IsBegin = true;
                        current.FreeSpinsMultiplier = result.Result.WinFreeSpinsMultiplier;
                        StateMachine.DoStart(current);
                    } else
                    {
                        StateMachine.Resume();
                    }
                    break;

                }
                //emerald city popup
                case 2:
                {
                    ShowEmeraldBonusPopup(current);
                    break;
                }
                //in case of free spins
                case 3:
                {
                    var result = await this.CreateAndShowPopup<SpinMiniGameWinResponse, AbstractNode>(_loadingOverlayFactory,
                        () => MachinesUIFactory.CreateAndInitialize<EnchantedOzWizardPopup>()
                            .WithParams(current, _minigameRequestorComponent, 1));

                    if (result.IsCompleted && result.Result != null)
                    {
                        // The spins are added to the request's current response rather than to
                        // current, extending the running free-spin count. For example, 5 left plus
                        // 3 won gives 8. Resume runs whether or not anything was won.
                        StateMachine.MakeRequest.CurrentResponse.FreeSpins.Count += result.Result.WinFreeSpinsCount;
                    }
                    StateMachine.Resume();
                    break;
                }
            }
        }

        private async void ShowEmeraldBonusPopup(SpinResponseEx current)
        {
            // The state machine is stopped before the popups and resumed at the end of this
            // method, so spinning stays paused for the whole bonus sequence.
            StateMachine.DoStop();
            var result = await this.CreateAndShowPopup<SpinMiniGameWinResponse, AbstractNode>(_loadingOverlayFactory,
                () => MachinesUIFactory.CreateAndInitialize<EnchantedOzEmeraldCityPopup>()
                    .WithParams(current, _minigameRequestorComponent, 1));

            if (result.IsCompleted && result.Result != null)
            {
                // The formula shows the base pool as prize divided by multiplier. For example, a
                // prize pool of 1500 with multiplier 3 gives "500 X 3 = 1500" in the
                // comma-separated format. The int cast drops any fraction of the multiplier for
                // display only. A zero multiplier makes the double division yield infinity or NaN
                // rather than throwing.
                var textResult = await this.CreateAndShowPopup<Unit, AbstractNode>(_loadingOverlayFactory, () =>
                    MachinesUIFactory.CreateAndInitialize<EnchantedOzStartFreeSpinPopup>()
                        .WithMultiplier((int) result.Result.ProgressiveMultiplier)
                        .WithTotalWin(result.Result.ProgressivePrizePool)
                        .WithFormula(string.Format("{0} X {1} = {2}", (result.Result.ProgressivePrizePool / result.Result.ProgressiveMultiplier).ToCommaSeparatedStringWithFractional(), (int)result.Result.ProgressiveMultiplier, result.Result.ProgressivePrizePool.ToCommaSeparatedStringWithFractional()))
                        .WithParams(current.MinigameId, false));

                if (textResult.IsCompleted)
                {
                    // The prize is credited only after the summary popup completes, so a popup
                    // that is not completed adds no balance here.
                    _balanceComponent.AddBalanceManually(result.Result.ProgressivePrizePool);
                }
            }

            // This cleanup runs on every path, even when the bonus popup returned nothing: IsBonus
            // is cleared, EndBonusPopupCompleteEvent is dispatched and the state machine is
            // resumed.
            GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse.IsBonus = false;
            var endBonusCmd = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher,
                EndBonusPopupCompleteEvent.Default);
            endBonusCmd.Execute();
            StateMachine.Resume();
        }
    }
}
