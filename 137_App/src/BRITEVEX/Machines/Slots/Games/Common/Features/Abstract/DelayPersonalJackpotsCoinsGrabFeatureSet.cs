// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.DelayPersonalJackpotsCoinsGrabFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class DelayPersonalJackpotsCoinsGrabFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        // The coin grab, under the id the cash slots' animations and bottom panels ask its sets by.
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotConstants.CoinsGrabFeatureId;
        public DelayPersonalJackpotsCoinsGrabFeatureSet() { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase CreateFeatureActionSource() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase CreateFeatureDataBuilder() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase CreateFeatureDetector() => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureResourceMonitorBase CreateFeatureResourceMonitor() => default;
        public DelayPersonalJackpotsCoinsGrabFeatureSet(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> config) { Config = config; }
        /// <summary>The personal jackpot keys by jackpot index, as the machine gives them (its data builder reads them).</summary>
        protected global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> Config { get; }
        public virtual global::System.Collections.Generic.Dictionary<int, int> EmptyJpIndexes { get; set; }
        public virtual global::BRITEVEX.TextValueFormatter.Contracts.IValueFormatter Formatter { get; set; }
    }
}
