/*
 * Lets game-specific action sources plug into the core base. Subclasses supply their named
 * animation builders through FillAnimationSets and their setup through OnInitialize, and the core
 * hooks FillAnimationSetsBase and OnInitializeBase forward to them. On the way, each builder is
 * wrapped so that it receives a ProxyAbstractNode around the view info rather than the caller's
 * object. ProxyAbstractNode passes both DTO properties and both resource lookups straight through
 * to the object it wraps.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public abstract class FeatureActionSourceBase : FeatureActionSourceBaseCore
    {

        protected abstract Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets();

        /// <summary>
        /// Calls the subclass's FillAnimationSets once per call and copies its keys into a new
        /// dictionary, so duplicate keys cannot reach Add here. The core calls this from
        /// Initialize, so the subclass table is read at that point and not later.
        /// </summary>
        protected override Dictionary<string, System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, AbstractIntervalAction>> FillAnimationSetsBase()
        {
            var action = FillAnimationSets();
            var newAction = new Dictionary<string, System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, AbstractIntervalAction>>();
            foreach (var fillAnimationSet in action)
            {
                // fillAnimationSet is the foreach variable, so under C# 5 and later each lambda
                // captures its own entry and calls the builder that belongs to its key.
                var func = new System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, AbstractIntervalAction>((methdData, target) =>
                {
                    // A fresh proxy is made around the incoming view info on every invocation; the
                    // action context is passed through untouched.
                    return fillAnimationSet.Value((global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo)new ProxyAbstractNode(methdData), target);
                });
                
                 newAction.Add(fillAnimationSet.Key,func );
            }
            return newAction;
        }

        /// <summary>
        /// Sealed, so subclasses can hook setup only through the abstract OnInitialize. The core's
        /// Initialize runs it after the animation table has been filled.
        /// </summary>
        protected sealed override void OnInitializeBase( global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext)
        {
            OnInitialize(featureInitializeContext);
        }

        protected abstract void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext);
    }

    /// <summary>
    /// Keeps no state besides the wrapped source and reads it on every access, so changes to the
    /// source's current or previous DTO show through. A null source fails only when a member is
    /// used, not at construction.
    /// </summary>
    public class ProxyAbstractNode : BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo
    {
        private readonly BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo _source;

        public ProxyAbstractNode(IFeatureBuilderViewInfo source)
        {
            _source = source;
        }

        public BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CurrentFeatureViewDto
        {
            get { return _source.CurrentFeatureViewDto; }
        }

        public BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto PreviousFeatureViewDto
        {
            get { return _source.PreviousFeatureViewDto; }
        }

        public BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference GetResourceReferenceByPath(string resourcePath)
        {
            return _source.GetResourceReferenceByPath(resourcePath);
        }

        public BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference[] GetAllResourceReferencesByPath(string resourcePath)
        {
            return _source.GetAllResourceReferencesByPath(resourcePath);
        }
    }
}
