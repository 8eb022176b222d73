// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction.StartFeatureAction is used here but not held by this program.
// The spin step that runs a slot feature by its id and game field (with the action name its feature reads): begun, it asks
// the machine's feature manager through the slot event dispatcher to run the feature, and it is done once that feature has
// run (no longer in a running state), at once when the machine has no such feature.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction
{
    public partial class StartFeatureAction : global::Monosyne.Actions.Interval.AbstractIntervalAction, IEventData
    {
        /// <summary>The slot event the feature manager runs the feature on (its data is this action).</summary>
        public const string StartFeatureEventId = "StartFeature";

        private readonly ISlotEventDispatcher _dispatcher;

        public StartFeatureAction() { }
        /// <summary>The form 456 (dispatcher:) and 481 (eventDispatcher:) call; either names the machine's slot event dispatcher.</summary>
        public StartFeatureAction(string arg0, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher dispatcher = null, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher eventDispatcher = null)
            : this(arg0, 0, dispatcher ?? eventDispatcher, null) { }
        public StartFeatureAction(string bonusGameFeatureIdentifier, int arg1, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher)
            : this(bonusGameFeatureIdentifier, arg1, slotEventDispatcher, null) { }
        public StartFeatureAction(string arg0, int arg1, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, string prizeWheelGameId)
        {
            Identifier = new FeatureIdentifier(arg0, arg1);
            ActionName = prizeWheelGameId;
            _dispatcher = slotEventDispatcher;
        }

        public FeatureIdentifier Identifier { get; }

        /// <summary>The action name the feature is run with (none by default).</summary>
        public string ActionName { get; }

        /// <summary>The feature the manager ran for this step.</summary>
        public IFeature Feature { get; set; }

        public override void Begin()
        {
            base.Begin();
            Feature = null;
            _dispatcher?.Dispatch(new SimpleEventWithId(StartFeatureEventId, this));
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var state = Feature?.Status?.State;
            return state != FeatureState.Ran && state != FeatureState.Run && state != FeatureState.Running && state != FeatureState.Started;
        }
    }
}
