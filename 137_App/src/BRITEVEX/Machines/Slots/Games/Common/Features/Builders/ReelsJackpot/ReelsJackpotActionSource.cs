// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.ReelsJackpotActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot
{
    public partial class ReelsJackpotActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        public ReelsJackpotActionSource() { }
        /// <summary>
        /// Takes the jackpot text node, the model DTO and the jackpot index; as written it returns
        /// null, the default, for any of them.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetSetResetedTextAction(global::Monosyne.Scene.V3.AbstractNode jackpotTxt, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotModelDto dto, int jackpotIndex) => default;
        /// <summary>
        /// Same inputs as GetSetResetedTextAction and likewise returns null for any of them.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetShowPopupActions(global::Monosyne.Scene.V3.AbstractNode jackpotTxt, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotModelDto dto, int jackpotIndex) => default;
        public ReelsJackpotActionSource(float arg0) { }
        /// <summary>
        /// Returns a new empty dictionary on each call, so this class maps no animation name to an
        /// action function.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() => new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>>();
        /// <summary>The dispatcher the feature's popups are shown through, taken from the feature's initialize context.</summary>
        protected global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; private set; }

        /// <summary>
        /// Only the dispatcher is read from the initialize context; reel engines and the rest of it
        /// are left alone.
        /// </summary>
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext)
        {
            // Taken as given from the context, so a context without a dispatcher leaves it null,
            // and a later initialize overwrites the earlier one.
            SlotEventDispatcher = featureInitializeContext.EventDispatcher;
        }
    }
}
