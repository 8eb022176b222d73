/*
 * Builds the interval action that starts a slot feature, or a do-nothing action when its condition
 * fails. CreateAction tests the configured condition against the message. It returns either a
 * zero-length EmptyIntervalAction or a StartFeatureAction carrying the feature name, id, event
 * dispatcher and optional action name. The method contains no await, so it completes
 * synchronously.
 */
namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    using System.Threading.Tasks;
    using global::ArtEngine.Base.ArtEngine.Exec;
    using global::ArtEngine.Base.ArtEngine.Implementation;
    using global::ArtEngine.Core.ArtEngine.Implementation;
    using Monosyne.Actions.Interval;
    using SF.Common.Validation;
    using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
    using BRITEVEX.SlotEventDispatcher;

    public class StartFeatureExecutor : BaseActionExec
    {
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly string _featureName;
        private readonly string _actionName;
        private readonly int _featureId;
        private readonly string _condition;

        public StartFeatureExecutor(string condition, string featureName, int featureId,
            ISlotEventDispatcher slotEventDispatcher, ExecInitContext initContext, string actionName = null) : base(initContext)
        {
            _condition = condition;
            _featureName = featureName;
            // An action name that fails CheckStringNotEmpty is stored as null, so
            // StartFeatureAction receives null both when no name was given and when that check
            // rejected it.
            _actionName = ValidationRules.CheckStringNotEmpty(actionName) ? actionName : null;
            _featureId = featureId;
            _slotEventDispatcher = slotEventDispatcher;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                // Zero length, so the sequence moves on without delay.
                return new EmptyIntervalAction(0);
            }

            return new StartFeatureAction(_featureName, _featureId, _slotEventDispatcher, _actionName);
        }
    }
}
