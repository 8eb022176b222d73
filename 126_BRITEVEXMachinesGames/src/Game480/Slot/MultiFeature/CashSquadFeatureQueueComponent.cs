/*
 * Drives the features_queue panel that shows features waiting to play. Each spin response
 * refreshes the list of delayed features, and so does the start-game response at initialization.
 * The panel is rebuilt when the feature runs and again when the free-spin or respin recovery
 * states exit. OnInitialize must run before either path, because it loads both the list and the
 * panel node.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game480.Slot.Popups;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;

namespace BRITEVEX.Machines.Games.Game480.Slot.MultiFeature
{
    public class CashSquadFeatureQueueComponent : SlotComponentBase, IFeature
    {
        /// <summary>
        /// Found once by name in the root scene at initialization. BuildPanelAction reads it
        /// directly, so the panel must exist in the scene.
        /// </summary>
        private ControlNode _queuePanel;

        /// <summary>
        /// Replaced on every spin response and re-sorted in place by BuildPanelAction.
        /// </summary>
        private List<DelayedFeatureDto> _delayedFeatures;

        public CashSquadFeatureQueueComponent()
        {
            Identifier = new FeatureIdentifier("CashSquadFeatureQueueId", 0);
            Status = new FeatureStatus();
        }

        public FeatureIdentifier Identifier { get; }
        public FeatureStatus Status { get; }

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            _delayedFeatures = CashSquadUtils.GetDelayedFeatures(spinResponse);
        }

        public void Run(string actionName = null)
        {
            // Status goes to Started and then to Completed within this one call.
            Status.State = FeatureState.Started;
            BuildPanelAction();
            Status.State = FeatureState.Completed;
        }

        public void TrySkip()
        {
        }

        #region protected

        protected override void OnInitialize()
        {
            base.OnInitialize();
            OnSpinResponse(StartGameResponse);
            _queuePanel = GameEnvironment.RootScene.BfSearch<ControlNode>("features_queue");
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The cast requires the state machine to be an
            // ExtendedRespinGameStateMachine<SpinResponseEx>; any other machine throws here.
            var machine = ((ExtendedRespinGameStateMachine<SpinResponseEx>)StateMachine);
            machine.FreeSpinRecovery.Exited += OnRecovery;
            machine.RespinsRecovery.Exited += OnRecovery;
        }

        protected override void OnStop()
        {
            // Removes the same handlers that OnStart added, before the base stop runs.
            var machine = ((ExtendedRespinGameStateMachine<SpinResponseEx>)StateMachine);
            machine.FreeSpinRecovery.Exited -= OnRecovery;
            machine.RespinsRecovery.Exited -= OnRecovery;
            base.OnStop();
        }
        #endregion protected

        #region private

        private void BuildPanelAction()
        {
            // The panel state name encodes the count: three delayed features give feature_3, and
            // none gives default.
            var mainState = _delayedFeatures.Count == 0 ? "default" : $"feature_{_delayedFeatures.Count}";
            _queuePanel.ToState(mainState);

            if (_delayedFeatures.Count > 0)
            {
                // Sorting by GameZoneIndex decides which slot shows which feature: with zones 2
                // and 0, the zone 0 feature goes to next_1 and the zone 2 feature to next_2.
                _delayedFeatures = _delayedFeatures
                    .OrderBy(i => i.GameZoneIndex)
                    .ToList();

                for (int i = 0; i < _delayedFeatures.Count; i++)
                {
                    var delayedFeature = _delayedFeatures[i];
                    var nextId = $"next_{i + 1}";
                    var next = _queuePanel.BfSearch<ControlNode>(nextId);
                    // Slots missing from the panel are skipped, so delayed features beyond the
                    // available next_ nodes are not shown.
                    if (next != null)
                    {
                        var nextMainState = $"next_state_{delayedFeature.FeatureModeId}";
                        next.ToState(nextMainState);
                    }
                }
            }
        }

        private void OnRecovery()
        {
            BuildPanelAction();
        }

        #endregion private
    }

}
