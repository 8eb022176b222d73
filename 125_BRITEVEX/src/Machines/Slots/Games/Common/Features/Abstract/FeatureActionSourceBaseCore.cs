/*
 * Keeps a table of named animation builders and turns a name plus view info and action context
 * into an interval action. Initialize must run first: it fills the table from
 * FillAnimationSetsBase and then calls OnInitializeBase. Calling GetAnimationById before that
 * throws, because the table is still null.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public abstract class FeatureActionSourceBaseCore
    {
        private Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> _animationSets;

        protected abstract Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSetsBase();

        public virtual AbstractIntervalAction GetAnimationById(string animationSetId, IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            return GetAnimationSetFuncById(animationSetId)(featureBuilderViewInfo, featureContext);
        }

        public void Initialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The table is built before OnInitializeBase runs. Builders are only invoked later,
            // from GetAnimationById, so they can rely on fields that the setup hook assigns.
            _animationSets = FillAnimationSetsBase();
            OnInitializeBase(featureInitializeContext);
        }

        protected virtual void OnInitializeBase(IFeatureInitializeContext featureInitializeContext)
        {
        }

        /// <summary>
        /// A null table means Initialize has not run. An unknown id such as "Fly" throws
        /// InvalidOperationException with the id in the message rather than KeyNotFoundException. A
        /// null id makes ContainsKey throw ArgumentNullException.
        /// </summary>
        private Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction> GetAnimationSetFuncById(string actionId)
        {
            if (_animationSets == null)
            {
                throw new InvalidOperationException("AnimationSet is null");
            }

            if (!_animationSets.ContainsKey(actionId))
            {
                throw new InvalidOperationException(string.Format("There is no AnimationSet with id '{0}'", actionId));
            }

            return _animationSets[actionId];
        }
    }
}
