/*
 * Base for map station views that bind a StepModel and turn its step state into one of three
 * abstract visual states. SetModel and SwitchState both route through SetState. Clicks on a
 * derived view's button come through OnStationClick and raise ClickMapStation with the model, for
 * current and locked steps only.
 */
using System;
using Core.Utils;
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;
using System.Threading.Tasks;
using global::SF.Common.UI;

namespace BRITEVEX.Adventures.View.Map
{
    public abstract class AdventuresMapStation : UIControlV3
    {
        public StepModel Model;
        /// <summary>
        /// Starts with an empty handler, so raising the event with no subscribers does not throw.
        /// </summary>
        public event Action<StepModel> ClickMapStation = a => { };

        protected AdventuresMapStation(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public virtual void SetModel(StepModel model)
        {
            Model = model;
            SetState(Model.State);
        }

        protected void OnStationClick()
        {
            // Completed steps and any other state fall through, so clicks on them raise nothing.
            switch (Model.State)
            {
                case AdventuresStepState.Current:
                    OnCurrentStepStationClick();
                    break;
                case AdventuresStepState.Locked:
                    OnLockedStationClick();
                    break;
            }
        }

        protected virtual void OnCurrentStepStationClick()
        {
            ClickMapStation(Model);
        }

        protected virtual void OnLockedStationClick()
        {
            ClickMapStation(Model);
        }

        public int Position => Model.Position;

        /// <summary>
        /// Changes only the visuals and leaves Model.State as it is; SwitchState updates the state
        /// separately.
        /// </summary>
        public virtual void SetState(AdventuresStepState state)
        {
            switch (state)
            {
                case AdventuresStepState.Current:
                    SetStateCurrent();
                    break;
                case AdventuresStepState.Locked:
                    SetStateLocked();
                    break;
                case AdventuresStepState.Completed:
                    SetStateCompleted();
                    break;
                default:
                    break;
            }
        }

        public abstract void InitAnimation();

        public abstract void ShowStatic();

        protected abstract void SetStateCurrent();

        protected abstract void SetStateLocked();

        protected abstract void SetStateCompleted();

        public virtual Task SwitchState(AdventuresStepState state)
        {
            // Visuals are applied before Model.State changes, so this needs a Model set by
            // SetModel. The method runs synchronously and returns an already completed task, so
            // awaiting it adds no delay.
            SetState(state);
            Model.State = state;

            return TaskUtils.CompletedTask;
        }
    }
}
