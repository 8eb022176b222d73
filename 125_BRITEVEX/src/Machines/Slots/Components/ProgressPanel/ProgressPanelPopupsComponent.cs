/*
 * Drives the progress panel's popup sequence. When the panel reports that progress is reached, or
 * when the scatter state is entered during recovery, it shows an optional intro popup, then the
 * multiplier popup, then a finish popup, and credits the win. The recovery subscription lasts only
 * from OnStart to OnStop, while the ProgressReached subscription is made once in OnInitialize.
 * Every path ends by resuming the state machine unless the caller passes false.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core;
using Core.Controllers.Infra;
using Monosyne;
using Monosyne.Actions;
using ReelsEngine.TextUtils;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.EventBusExtensions.Events;
// using BRITEVEX.EventStreaming.Infra.Components; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.UI.Popups;


namespace BRITEVEX.Machines.Slots.Components.ProgressPanel
{
    class ProgressPanelPopupsComponent : SlotComponentBase
    {
        protected readonly IOverlayFactory _loadingOverlayFactory;
        protected readonly ScatterMinigameRequestorComponent _minigameRequestorComponent;

        private readonly ProgressPanelComponent _panel;
        private readonly ProgressPaneldBalanceComponent _balanceComponent;
        private readonly IBottomPanelTotalWinSettable _bottomPanelComponent;

        /// <summary>
        /// Set from outside; when true, ShowPopups shows the intro popup before the multiplier
        /// popup.
        /// </summary>
        public bool IsIntroPopupPresent { private get; set; }

        /// <summary>
        /// Keeps the last non-null multiplier popup result and is left unchanged when that popup
        /// ends without one.
        /// </summary>
        protected SpinMiniGameWinResponse _response;

        public ProgressPanelPopupsComponent(IOverlayFactory loadingOverlayFactory, ScatterMinigameRequestorComponent minigameRequestorComponent, ProgressPanelComponent panel, ProgressPaneldBalanceComponent balanceComponent, IBottomPanelTotalWinSettable bottomPanelComponent)
        {
            _loadingOverlayFactory = loadingOverlayFactory;
            _minigameRequestorComponent = minigameRequestorComponent;

            _panel = panel;
            _balanceComponent = balanceComponent;
            _bottomPanelComponent = bottomPanelComponent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            SetViewContext(GameViewContext);

            _panel.ProgressReached += ShowPopupsOnProgressReached;
        }

        protected override void OnStart()
        {
            StateMachine.Scatter.ParamedEntered += ShowPopupsOnRecovery;
        }

        protected override void OnStop()
        {
            StateMachine.Scatter.ParamedEntered -= ShowPopupsOnRecovery;
        }

        protected virtual async Task ShowPopupsOnProgressReached(SpinResponseEx current)
        {
            await ShowPopups(current);
        }

        /// <summary>
        /// Only current is used; the previous response is ignored.
        /// </summary>
        protected virtual async void ShowPopupsOnRecovery(SpinResponseEx current, SpinResponseEx previous)
        {
            await ShowPopups(current);
        }

        protected virtual async Task ShowPopups(SpinResponseEx current, bool needResumeStateMachine = true)
        {
            if (IsIntroPopupPresent)
            {
                await ShowIntroPopup();
            }

            // A popup that does not complete, or a null server response, skips the finish popup
            // and the credit and sends an OpenArenaEvent instead.
            var result1 = await ShowMultiplayerPopup(current);
            if (result1.IsCompleted && result1.Result != null)
            {
                double totalWin = result1.Result.ProgressivePrizePool;
                _response = result1.Result;
                // The multiplier is truncated to int for the formula, so 2.5 becomes 2, while
                // totalWin keeps the pool from the response.
                var result2 = await ShowFinishPopup(totalWin, current.MinigamePoolSize, (int)result1.Result.ProgressiveMultiplier);
                // Balance and total win are set only after the finish popup completes; otherwise
                // the state machine still resumes, but without the credit.
                if (result2.IsCompleted)
                {
                    ShowTotalWin(totalWin);
                }
            }
            else
            {
                DispatchBubblingEvent(OpenArenaEvent.Default);
            }

            // With false, resuming is left to the caller.
            if (needResumeStateMachine)
                ResumeStateMachine(current);
        }

        /// <summary>
        /// Ignores current here; overrides can use it.
        /// </summary>
        protected virtual void ResumeStateMachine(SpinResponseEx current)
        {
            StateMachine.Resume();
        }

        protected virtual async Task ShowIntroPopup()
        {
            await this.CreateAndShowPopup(_loadingOverlayFactory, () =>
            {
                var popup = MachinesUIFactory.CreateAndInitialize<ProgressPanelIntroPopup>().WithParentComponent(this);
                return popup;
            });
        }

        protected virtual async Task<OperationResult<SpinMiniGameWinResponse>> ShowMultiplayerPopup(SpinResponseEx current)
        {
            return await this.CreateAndShowPopup(_loadingOverlayFactory, () =>
            {
                // WithParams gives the popup the spin response and the requestor it calls when a
                // button is picked.
                var popup = MachinesUIFactory.CreateAndInitialize<ProgressPanelMultiplierPopup>().WithParams(current, _minigameRequestorComponent);
                return popup;
            });
        }

        protected virtual Task<OperationResult<Unit>> ShowFinishPopup(double totalWin, double initPrizePool, int multiplier)
        {
            return this.CreateAndShowPopup(_loadingOverlayFactory, () =>
            {
                // Loads the win scene by path and passes the starting pool, the truncated
                // multiplier and the final win to its formula.
                var popup = MachinesUIFactory.CreateAndInitialize<EndFreeSpinPopup>("slot/popups/progressbar/win/scene.object", SceneVersion.V3)
                        .WithTotalWin(totalWin)
                        .WithFormula(initPrizePool, multiplier, totalWin);

                return popup;
            });
        }


        /// <summary>
        /// Credits the balance directly through ProgressPaneldBalanceComponent, whose spin handling
        /// holds back the win when the trigger icon appears.
        /// </summary>
        protected virtual void ShowTotalWin(double amount)
        {
            _balanceComponent.AddBalanceManually(amount);
            _bottomPanelComponent.SetTotalWin(amount);
        }
    }
}
