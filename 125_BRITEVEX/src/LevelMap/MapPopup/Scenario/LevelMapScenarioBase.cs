/*
 * Base for timed popup scenarios. StartScenario clears the finish flag and calls Start; after that
 * UpdateFrame forwards each frame to Update until the subclass calls Finish.
 */
using System;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.Scenario
{
    public abstract class LevelMapScenarioBase
    {
        protected readonly LevelMapPopupViewModel Model;
        protected readonly ILevelMapPopupBehaviourView View;

        private bool _doFinish;

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        internal event Action Finished = () => { };

        public LevelMapScenarioBase(LevelMapPopupViewModel model, ILevelMapPopupBehaviourView view)
        {
            Model = model;
            View = view;
        }

        public void UpdateFrame(int elapsedTime)
        {
            // Finish only sets a flag. Finished is raised on the next frame, and Update is not
            // called on that frame.
            if (_doFinish)
            {
                Finished();
                return;
            }

            Update(elapsedTime);
        }

        internal void StartScenario()
        {
            _doFinish = false;
            Start();
        }

        protected void Finish()
        {
            _doFinish = true;
        }

        protected abstract void Start();
        protected abstract void Update(int elapsedTime);
    }
}
