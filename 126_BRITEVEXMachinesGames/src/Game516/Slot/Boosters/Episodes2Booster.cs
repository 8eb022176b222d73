/*
 * Booster for this game, driven by reward objects and spin counters. Initialize finds the booster,
 * counter and holder nodes in the root scene by id, stores the services it is given and then
 * applies the start-game response. ProcessReward accepts only a BoosterRewardDto whose id matches
 * this booster. It then patches the response, switches bets to free-spin mode, sets the total bet
 * and refreshes the counters. Unless cancellation was requested, it then replaces reel icons,
 * awaits the transition popup when an intro path is set, and enables the bottom panel. UpdateUI
 * shows either a numbered booster state or the default state.
 */
using BRITEVEX.Machines.Slots.Games.Common.Booster;
using BRITEVEX.Machines.Networking.Model;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Resources;
using Monosyne.Ext;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Machines.Games.Game516.Slot.Boosters
{
    public class Episodes2Booster : Booster
    {
        /// <summary>
        /// Scene node with id "logo", found in Initialize.
        /// </summary>
        private ControlNode _logo;

        public Episodes2Booster(
            int boosterId, int progressId, IBoosterDetector detector, string pathToStartPopup,
            string pathToIntroAnimation, int[] replaceIconSource, bool isXWildCounter = false)
            : base(boosterId, progressId, detector, pathToStartPopup, pathToIntroAnimation, replaceIconSource, isXWildCounter)
        {
        }
        public override void Initialize(
                    ContainerNode rootScene, IBoosterPopupPresenter popupPresenter, StartGameResponseEx startGameResponse,
                    MachinesEventAggregator machinesEventAggregator, MachinesSceneFactory machinesSceneFactory,
                    BetManager betManager, Slots.Components.MultiEngine.MultiEngineReelEngineComponent engine, CancellationToken cancellationToken)
        {
            // All node lookups and field assignments come before SetResponse, so the fields are
            // already filled when the start response is applied.
            _booster = rootScene.BfSearch<ControlNode>("booster");
            _wildCounter = rootScene.BfSearch("wilds_counter");
            _fsCounters = rootScene.FindAllById<ContainerNode>("fs_counter");
            _txtCounters = rootScene.FindAllById<ControlNode>("txt_counter");
            _featureHolder = rootScene.BfSearch<ContainerNode>("boosters_popup_holder");
            _logo = rootScene.BfSearch<ControlNode>("logo");

            _machinesEventAggregator = machinesEventAggregator;
            _machinesSceneFactory = machinesSceneFactory;
            _popupPresenter = popupPresenter;
            _betManager = betManager;
            _enginesComponent = engine;
            _cancellationToken = cancellationToken;

            SetResponse(startGameResponse);
        }

        protected override void UpdateUI(int spinCounter, int wildCounter)
        {
            // Zero or negative spin counts fall through to the default state.
            if (spinCounter > 0)
            {
                // The state name is zero-based, so booster id 3 posts "booster_2".
                _booster.PostStateMachineEvent($"booster_{_boosterId - 1}");
                _fsCounters.ChangeText(spinCounter);
                // With the X flag a wild count of 4 shows "x4", otherwise "4".
                _wildCounter.ChangeText(_isXWildCounter ? "x" + wildCounter : wildCounter.ToString());
                // The singular label is used only when exactly one spin is left.
                _txtCounters.ToState(spinCounter == 1 ? "spin" : "spins");
            }
            else
            {
                _booster.PostStateMachineEvent("default");
            }
        }

        protected override async Task ShowTransitionPopup()
        {
            // Completes at once, so ProcessReward does not wait for any popup here.
            await Task.CompletedTask;
        }

        public override async Task<bool> ProcessReward(object reward)
        {
            // The "as" cast gives null for other reward types, which are refused like rewards for
            // other boosters.
            var boosterReward = reward as BoosterRewardDto;

            if (boosterReward == null || boosterReward.BoosterId != _boosterId)
            {
                return false;
            }

            // SpinLimit is cast to int for both the patch and the counter update.
            PatchResponse(_progressId, boosterReward.BoosterId, boosterReward.BoosterValue, (int) boosterReward.SpinLimit);
            _betManager.SetBetsFeaturesMode(BetsFeaturesMode.Freespins);
            _betManager.SetTotalBet(boosterReward.TotalBet);

            UpdateUI((int)boosterReward.SpinLimit, boosterReward.BoosterValue);

            // Checked after the response, bets and counters are already changed, so a cancelled
            // reward keeps those changes but returns false and skips the icon swap and panel
            // enable.
            if (_cancellationToken.IsCancellationRequested)
            {
                return false;
            }

            ReplaceReelsIcon();

            if (_pathToIntroAnimation != null)
            {
                await ShowTransitionPopup();
            }

            // Enabling the bottom panel is the last step before reporting success.
            new EnableBottomPanelCommand(_machinesEventAggregator.EnableBottomPanel, _machinesEventAggregator.EnableChaetArea).Execute();

            return true;
        }

    }
}
