/*
 * Holds one booster's state and drives its scene nodes: it keeps a spin response, asks its
 * detector whether the booster is active in it, and shows the remaining spins and the wild value
 * on the booster counters. Initialize must run first, because it finds the nodes, stores the
 * services and sets the start response; SetResponse later swaps the response that IsActive, Update
 * and ReplaceReelsIcon read. ProcessReward handles a reward message in a fixed order. It writes
 * the reward into the response's feature states, sets the bet, redraws the counters, shows the
 * start popup, replaces reel icons and, if a path is set, plays an intro animation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Monosyne.Scene.V3;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using Core.Utils;
using Monosyne.Ext;
using Linq.Extras;
using Monosyne.Components;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    public class Booster : IBooster
    {
        /// <summary>
        /// Decides from the current response whether this booster is active; every activity check
        /// goes through it.
        /// </summary>
        protected readonly IBoosterDetector _detector;
        /// <summary>
        /// Id of the progressive feature whose progress state Update shows as the remaining spin
        /// count.
        /// </summary>
        protected readonly int _progressId;
        /// <summary>
        /// Compared with the reward's BoosterId, and used minus one in state event names: id 1
        /// posts "booster_0" and "hide_booster_0".
        /// </summary>
        protected readonly int _boosterId;
        protected readonly string _pathToStartPopup;
        /// <summary>
        /// When null, ProcessReward skips the transition animation.
        /// </summary>
        protected readonly string _pathToIntroAnimation;
        /// <summary>
        /// Icon ids handed to KillWinLinesOnViewReelsCommand; when null or empty, ReplaceReelsIcon
        /// replaces nothing.
        /// </summary>
        protected readonly int[] _replaceIconSource;
        /// <summary>
        /// When true the wild counter gets an "x" prefix, so a value of 3 shows as "x3".
        /// </summary>
        protected readonly bool _isXWildCounter;

        protected ControlNode _booster;
        protected ContainerNode _featureHolder;
        protected AbstractNode _wildCounter;
        /// <summary>
        /// Every node with the id "fs_counter" gets the same spin count.
        /// </summary>
        protected IEnumerable<ContainerNode> _fsCounters;
        protected IEnumerable<ControlNode> _txtCounters;
        /// <summary>
        /// The response that all checks and counter updates read; PatchResponse edits its feature
        /// states in place.
        /// </summary>
        protected SpinResponseEx _response;

        protected MachinesEventAggregator _machinesEventAggregator;
        protected MachinesSceneFactory _machinesSceneFactory;
        protected IBoosterPopupPresenter _popupPresenter;
        protected BetManager _betManager;
        protected MultiEngineReelEngineComponent _enginesComponent;
        /// <summary>
        /// Checked after each popup await, so a stopped game ends the reward flow early.
        /// </summary>
        protected CancellationToken _cancellationToken;

        public Booster(
            int boosterId,
            int progressId,
            IBoosterDetector detector,
            string pathToStartPopup,
            string pathToIntroAnimation,
            int[] replaceIconSource,
            bool isXWildCounter = false)
        {
            _detector = detector;
            _progressId = progressId;
            _boosterId = boosterId;
            _pathToStartPopup = pathToStartPopup;
            _pathToIntroAnimation = pathToIntroAnimation;
            _replaceIconSource = replaceIconSource;
            _isXWildCounter = isXWildCounter;
        }

        public virtual void Initialize(
            ContainerNode rootScene,
            IBoosterPopupPresenter popupPresenter,
            StartGameResponseEx startGameResponse,
            MachinesEventAggregator machinesEventAggregator,
            MachinesSceneFactory machinesSceneFactory,
            BetManager betManager,
            MultiEngineReelEngineComponent engine,
            CancellationToken cancellationToken)
        {
            // Nodes are looked up by id once here, so later calls reuse these references.
            _booster = rootScene.BfSearch<ControlNode>("booster");
            _wildCounter = rootScene.BfSearch("wild_counter");
            _fsCounters = rootScene.FindAllById<ContainerNode>("fs_counter");
            _txtCounters = rootScene.FindAllById<ControlNode>("txt_counter");
            _featureHolder = rootScene.BfSearch<ContainerNode>("boosters_popup_holder");
            
            _machinesEventAggregator = machinesEventAggregator;
            _machinesSceneFactory = machinesSceneFactory;
            _popupPresenter = popupPresenter;
            _betManager = betManager;
            _enginesComponent = engine;
            _cancellationToken = cancellationToken;

            // The start-game response becomes the first response, so ProcessRestore can see a
            // booster that is still running from an earlier session.
            SetResponse(startGameResponse);
        }

        public bool IsActive()
        {
            return _detector.IsBoosterActive(_response);
        }

        /// <summary>
        /// Returns true when the booster is active in the current response, after restoring the
        /// total bet from it and redrawing. Update runs without force here, so a free-spin response
        /// leaves the counters as they are.
        /// </summary>
        public bool ProcessRestore()
        {
            if (IsActive())
            {
                _betManager.SetTotalBet(_response.Bet.TotalBet);
                Update(false, false);
                return true;
            }

            return false;
        }

        public virtual async Task<bool> ProcessReward(object reward)
        {
            var rewardDto = reward as BoosterRewardDto;
            // A reward that is not a BoosterRewardDto is refused like a reward for another booster.
            if (rewardDto == null || rewardDto.BoosterId != _boosterId)
            {
                return false;
            }

            // The reward is recorded in the response's feature states before any UI work;
            // SpinLimit is cast to int for the spin count.
            PatchResponse(_progressId, rewardDto.BoosterId, rewardDto.BoosterValue, (int) rewardDto.SpinLimit);
            _betManager.SetBetsFeaturesMode(BetsFeaturesMode.All);
            _betManager.SetTotalBet(rewardDto.TotalBet);
            // The counters are drawn straight from the reward values, not read back from the
            // response.
            UpdateUI((int)rewardDto.SpinLimit, rewardDto.BoosterValue);

            var popup = await _popupPresenter.CreatePopup<StartBoosterPopup>(_pathToStartPopup);
            // A false result after cancellation means the caller does not take this booster as
            // active, and the reels and intro are skipped.
            if (_cancellationToken.IsCancellationRequested)
            {
                return false;
            }
            await _popupPresenter.ShowPopup(popup.WithData(rewardDto));
            if (_cancellationToken.IsCancellationRequested)
            {
                return false;
            }
            // Icons are replaced only after the start popup has finished showing.
            ReplaceReelsIcon();

            if (_pathToIntroAnimation != null)
            {
                await ShowTransitionPopup();
            }

            return true;
        }

        public void SetResponse(SpinResponseEx response)
        {
            _response = response;
        }

        /// <summary>
        /// Reads "boosterValue" from the FEATURE_MODE state, or 0 if that state is missing, and the
        /// progress state as the spin count. Free-spin responses are skipped unless forced. With
        /// afterFs, a progress of 0 returns before the UI is touched, so the counters keep their
        /// last state. Example: progress 5 and boosterValue 2 give UpdateUI(5, 2).
        /// </summary>
        public void Update(bool force = false, bool afterFs = false)
        {
            var fSFeatureState = _response.FeatureStates.ByFeatureType("FEATURE_MODE").FirstOrDefault();
            var boosterValue = fSFeatureState == null ? 0 : fSFeatureState.GetFeatureStateValue<int>("boosterValue", Convert.ToInt32);

            if (!_response.Spin.WasFreeSpin || force)
            {
                var progressState = _response.Progressive.GetProgressState(_progressId);
                if (progressState == 0 && afterFs)
                {
                    return;
                }
                UpdateUI(progressState, boosterValue);
            }
        }

        public void Pause()
        {
            // Puts the booster node back into its "default" state.
            _booster.PostStateMachineEvent("default");
        }

        public void Resume(bool afterFs)
        {
            // Forced, so the redraw happens even when the response was a free spin.
            Update(true, afterFs);
        }

        // Override it in child class to customize transition between main game and bonus
        protected virtual async Task ShowTransitionPopup()
        {
            // The bottom panel and cheat area stay disabled while the intro plays and are enabled
            // again after it.
            _machinesEventAggregator.DisableBottomPanel.Raise();
            _machinesEventAggregator.DisableCheatArea.Raise();
            
            var scene = _machinesSceneFactory.CreateAndInitialize<AbstractNode>(_pathToIntroAnimation);
            _featureHolder.AddChild(scene);

            await scene.BfSearch<ControlNode>("popup").PostStateMachineEventAsync("show");
            // The intro scene is removed and disposed once its "show" event has finished.
            _featureHolder.RemoveChild(scene, ComponentRemoveMode.Dispose);
            
            _machinesEventAggregator.EnableBottomPanel.Raise();
            _machinesEventAggregator.EnableChaetArea.Raise();
        }

        protected void ReplaceReelsIcon()
        {
            // Ends any pending RegularSpinToIdle action before the reels are changed.
            _enginesComponent.StateMachine.RegularSpinToIdle.Action?.End();
            if (!_replaceIconSource.IsNullOrEmpty())
            {
                // Reel engines are handled in index order, and the loop stops at the first
                // inactive one, so later engines are left untouched.
                for (int i = 0; i < _enginesComponent.ReelEngines.Count; i++)
                {
                    ReelEngine reelEngine = _enginesComponent.ReelEngines[i];
                    if (!reelEngine.Active)
                    {
                        break;
                    }

                    // Each engine gets its own sub view, extracted from the response's view reels
                    // by the engine index.
                    List<List<int>> subViewReels = _enginesComponent.ExtractSubViewReels(i, ReelsProbe.CopyReels(_response.ViewReels));
                    new KillWinLinesOnViewReelsCommand(subViewReels, 
                        _replaceIconSource, 
                        _booster.Game.Random, 
                        3)
                        .Execute();
                    // The icon entities on this engine are replaced from the edited sub view.
                    new ReplaceIconsEntitiesOnViewReelsCommand(reelEngine, subViewReels).Execute();
                }
            }
        }

        public virtual async Task EndBooster()
        {
            // The hide event is awaited with the token; the forced Update runs only if the game
            // was not stopped meanwhile.
            await _booster.PostStateMachineEventAsync($"hide_booster_{_boosterId - 1}", _cancellationToken);
            
            if (!_cancellationToken.IsCancellationRequested)
            {
                Update(true);
            }
        }

        /// <summary>
        /// A positive spin count puts the node into this booster's state and fills the counters.
        /// The text state is "spin" for exactly 1 and "spins" otherwise. A count of 0 or below puts
        /// the node into "default".
        /// </summary>
        protected virtual void UpdateUI(int spinCounter, int wildCounter)
        {
            if (spinCounter > 0)
            {
                _booster.PostStateMachineEvent($"booster_{_boosterId - 1}");

                _fsCounters.ChangeText(spinCounter);
                _wildCounter.ChangeText(_isXWildCounter ? "x" + wildCounter : wildCounter.ToString());
                _txtCounters.ToState(spinCounter == 1 ? "spin" : "spins");
            }
            else
            {
                _booster.PostStateMachineEvent("default");
            }
        }

        /// <summary>
        /// Finds or creates the FEATURE_MODE state and appends boosterId and boosterValue to its
        /// existing values. It then finds or creates the PROGRESSIVE_FEATURE state for progressId
        /// and replaces all its values. Example: spins 10 sets both PROGRESS_SIZE and PROGRESS to
        /// 10.
        /// </summary>
        protected void PatchResponse(int progressId, int boosterId, int boosterValue, int spins)
        {
            // A FEATURE_MODE state created here gets feature id 0.
            var featureState = _response.FeatureStates.ByFeatureType("FEATURE_MODE").FirstOrDefault() ?? PrepareFeatureState("FEATURE_MODE", 0);
            featureState.Values = featureState.Values.Concat(new[]
            {
                new NreNameValueItem {name = "boosterId", value = boosterId},
                new NreNameValueItem {name = "boosterValue", value = boosterValue}
            }).ToArray();

            var progressFeatureState = _response.FeatureStates.ByFeatureType("PROGRESSIVE_FEATURE").ByFeatureId(progressId).FirstOrDefault() 
                                       ?? PrepareFeatureState("PROGRESSIVE_FEATURE", progressId);
            progressFeatureState.Values = new[]
                                          {
                                              new NreNameValueItem { name = "PROGRESS_SIZE", value = spins },
                                              new NreNameValueItem { name = "PROGRESS", value = spins }
                                          };
        }

        /// <summary>
        /// The new state starts with no values and is appended to the response's FeatureStates
        /// array, so later lookups find it. It is returned so the caller can fill its values.
        /// </summary>
        protected NreFeatureState PrepareFeatureState(string featureType, int featureId)
        {
            var newFeatureState = new NreFeatureState
                            {
                                FeatureType = featureType,
                                FeatureId = featureId,
                                Values = Array<NreNameValueItem>.Empty
                            };
            _response.FeatureStates = _response.FeatureStates.Append(newFeatureState).ToArray();
            return newFeatureState;
        }
    }
}
