/*
 * Base for tutorial step presenters bound to ISagaTutorialStepView; subclasses report completion
 * by calling Close, which raises Closed.
 */
using System;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;

namespace BRITEVEX.Saga.Tutorial.Presenters
{
    public class SagaTutorialStepPresenterBase : PresenterBase<ISagaTutorialStepView>
    {
        /// <summary>
        /// Starting with an empty delegate lets Close invoke the event without a null check.
        /// </summary>
        public event Action Closed = delegate { };

        protected SagaTutorialStepPresenterBase(PresenterParameters parameters) : base(parameters)
        {
        }

        protected void Close()
        {
            Closed();
        }
    }
}
