/*
 * Runs scenarios one after another from frame updates. StartScenarios replaces the queue and
 * starts the first entry, so it needs at least one scenario. Each frame goes only to the current
 * scenario. When that scenario raises Finished, the manager unsubscribes and starts the next one,
 * or goes idle if the queue is empty.
 */
using Linq.Extras;
using BRITEVEX.LevelMap.MapPopup.Helper.FramePulse;
using System.Collections.Generic;

namespace BRITEVEX.LevelMap.MapPopup.Scenario
{
    public class LevelMapScenarioManager : ILevelMapPopupUpdateFrameListener
    {
        private Queue<LevelMapScenarioBase> _scenariosQueue;
        private LevelMapScenarioBase _currentScenario;

        public LevelMapScenarioManager()
        {
            _scenariosQueue = new Queue<LevelMapScenarioBase>();
        }

        public void PopupUpdateFrame(int elapsedTime)
        {
            if (_currentScenario == null)
            {
                return;
            }

            _currentScenario.UpdateFrame(elapsedTime);
        }

        public void StartScenarios(params LevelMapScenarioBase[] scenario)
        {
            // Any scenarios still queued from an earlier call are dropped.
            _scenariosQueue = scenario.ToQueue();
            StartNextScenario();
        }

        private void StartNextScenario()
        {
            _currentScenario = _scenariosQueue.Dequeue();
            _currentScenario.Finished += OnScenarioFinished;
            _currentScenario.StartScenario();
        }

        private void OnScenarioFinished()
        {
            // Unsubscribing first means a later Finished from this scenario no longer advances the
            // queue.
            _currentScenario.Finished -= OnScenarioFinished;

            if (_scenariosQueue.Count > 0)
            {
                StartNextScenario();
            }
            else
            {
                _currentScenario = null;
            }
        }
    }
}
