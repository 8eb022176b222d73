/*
 * Runs the pick-a-banner scatter minigame that leads into free spins. When the slot state machine
 * enters its scatter state with minigame id 1, a fresh GoddessesOfTroyScatterScene is built over
 * the "scatter" node, the slot and bottom panel are hidden and the popup is shown. A pick sends a
 * minigame request. On success the scene shows the result, and when it ends the slot is restored,
 * the current response is rewritten into a free-spin start and the state machine resumes.
 * _scatterScene and _result hold the state of one round and are cleared at the end.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Scene.Common;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Model.Game;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.ScatterMinigame.FreeSpins;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Game351.Slot
{
    public class GoddessesOfTroyScatterComponent : SlotComponentBase
    {
        #region Private fields
        private const string DefaultStateName = "default";
        private readonly ScatterMinigameRequestorComponent _requestorComponent;
        private readonly MachinesEventAggregator _eventAggregator;
        private ControlNode _slot;
        private ControlNode _back;
        private ControlNode _scatter;
        private StreamingNode _sound;
        private GoddessesOfTroyScatterScene _scatterScene;
        /// <summary>
        /// Set by the request after a pick and read once the scene ends; null means there is no
        /// successful result.
        /// </summary>
        private SpinMiniGameWinResponse _result;
        #endregion

        #region Constructors
        public GoddessesOfTroyScatterComponent(ScatterMinigameRequestorComponent requestorComponent, MachinesEventAggregator eventAggregator)
        {
            _requestorComponent = requestorComponent;
            _eventAggregator = eventAggregator;
        }
        #endregion

        #region Base methods
        protected override void OnInitialize()
        {
            _slot = GameEnvironment.RootScene.FindById<ControlNode>("slot");
            _scatter = GameEnvironment.RootScene.FindById<ControlNode>("scatter");
            _back = GameEnvironment.RootScene.FindById<ControlNode>("background");
            // The sound is the first StreamingNode under the "scatter" sound node; First throws if
            // there is none.
            _sound = GameEnvironment.Sounds.FindById<AbstractNode>("scatter").FindByType<StreamingNode>().First();
        }

        protected override void OnStart()
        {
            // The handler is subscribed only between OnStart and OnStop, so scatter entries
            // outside that window are ignored.
            StateMachine.Scatter.ParamedEntered += ScatterParamedEntered;
        }

        protected override void OnStop()
        {
            StateMachine.Scatter.ParamedEntered -= ScatterParamedEntered;
        }

        private async void ScatterParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Other minigame ids are ignored here.
            if (current.MinigameId == 1)
            {
                DispatchBubblingEvent(new ClearSlotLayoutEvent());
                _scatterScene = new GoddessesOfTroyScatterScene();
                _scatterScene.SetPopup(_scatter);
                _scatterScene.ItemSelected += ScatterSceneOnItemSelected;
                _scatterScene.ScatterEnded += ScatterSceneOnScatterEnded;
                // Every state machine and particle system under the popup is reset, so a later
                // round starts from the initial animation states and not from where the last round
                // stopped.
                foreach (var controlNode in _scatter.FindByType<ControlNode>())
                {
                    controlNode.StateMachine?.Restart();
                }
                foreach (var particleNode in _scatter.FindByType<ParticleNode>())
                {
                    particleNode.Reset();
                }
                // The sound and the bottom-panel hide fire instantly. Then the slot "hide" and
                // background "anim" states are awaited together, and after them the popup's
                // "appeare" state.
                await GameEnvironment.RootScene.StartSequenceAsync(
                    new FuncIntervalAction(() => _sound.Play(), true),
                    new FuncIntervalAction(() => _eventAggregator.HideBottomPanel.Raise(), true),
                    new ParallelInterval(
                        new WaitStateAction("hide", new StateMachineSource(() => _slot.StateMachine)),
                        new WaitStateAction("anim", new StateMachineSource(() => _back.StateMachine))),
                    new WaitStateAction("appeare", new StateMachineSource(() => _scatter.StateMachine)));
            }
        }

        private async void ScatterSceneOnScatterEnded()
        {
            // Unsubscribed first so the handler runs once per scene.
            _scatterScene.ScatterEnded -= ScatterSceneOnScatterEnded;
            await RestoreSlot();
            if (_result != null)
            {
                // The response is rewritten before Resume is called: the free-spin count and
                // multiplier come from the minigame result, IsScatter is cleared and IsBegin is
                // set.
                StateMachine.MakeRequest.CurrentResponse.FreeSpins.Count = _result.TotalFreeSpinCount;
                StateMachine.MakeRequest.CurrentResponse.FreeSpins.IsGift = false;
                StateMachine.MakeRequest.CurrentResponse.FreeSpins.IsBegin = true;
                StateMachine.MakeRequest.CurrentResponse.IsScatter = false;
                StateMachine.MakeRequest.CurrentResponse.FreeSpinsMultiplier = _result.WinFreeSpinsMultiplier;
                StateMachine.Resume();

                Parent.DispatchBubblingEvent(new OnFreeSpinEvent(_result.WinFreeSpinsCount));
                Parent.DispatchDivingEvent(new DoSpinEvent(true));
                NullifyScatterValues();
            }
        }

        private Task RestoreSlot()
        {
            // The first step runs instantly: layout restore, popup reset, bottom panel shown,
            // sound stopped. The slot is then set to default after its "show" state, followed by a
            // 1000-unit pause.
            return GameEnvironment.RootScene.StartSequenceAsync(
            new FuncIntervalAction(() =>
                {
                    DispatchBubblingEvent(new RestoreSlotLayoutEvent());
                    _scatter.PostStateMachineEvent(DefaultStateName);
                    _eventAggregator.ShowBottomPanel.Raise();
                    _sound.Stop();
                }, true),
                    new WaitStateAction("show", new StateMachineSource(() => _slot.StateMachine)),
                    new FuncIntervalAction(() => _slot.PostStateMachineEvent(DefaultStateName), true),
                    new EmptyIntervalAction(1000));
        }

        private void NullifyScatterValues()
        {
            _scatterScene = null;
            _result = null;
        }

        private async void ScatterSceneOnItemSelected(int i)
        {
            // Detached before the request, so further picks during the await send no second
            // request.
            _scatterScene.ItemSelected -= ScatterSceneOnItemSelected;
            _result = await _requestorComponent.DoRequest(i, ScatterWinSource.FreeSpins(), SpinCheat.None);
            if (_result != null)
            {
                await _scatterScene.ShowResultAsync(i, _result.ScatterFeatures);
            }
            else
            {
                await RestoreSlot();
                StateMachine.Resume();
                NullifyScatterValues();
            }
        }
        #endregion
    }
}
