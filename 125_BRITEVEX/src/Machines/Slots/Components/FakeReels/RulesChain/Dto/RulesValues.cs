/*
 * String keys under which rule-chain data is stored and read, matching the string keys that
 * IRuleData's methods take.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.FreeSpin.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto
{
    /// <summary>
    /// These are const, so the strings are compiled into every caller, and changing one needs those
    /// callers rebuilt.
    /// </summary>
    public static class RulesValues
    {
        public const string CurrentResponseKey = "CurrentResponse";
        public const string PreviousResponseKey = "PreviousResponse";
        /// <summary>
        /// A key's name and its text can differ: this one's text is "FeatureEventDto", and lookups
        /// go by the text.
        /// </summary>
        public const string FeaturesEventDtoKey = "FeatureEventDto";
        public const string ReelIndexesSourceKey = "ReelIndexesSource";
        public const string WildReelIndexesSourceKey = "WildReelIndexesSource";
        public const string FastCachReelIndexesSourceKey = "FastCachReelIndexesSource";
        public const string IconModelKey = "IconModel";
        public const string BetValueKey = "BetValue";
        public const string SymbolBySymbolReplaceKey = "SymbolBySymbolReplace";
        public const string SymbolBySymbolPerReelReplaceKey = "SymbolBySymbolPerReelReplace";
        public const string CurrentReplaceSourceKey = "CurrentReplaceSource";
        public const string TypeBySymbolReplaceKey = "TypeBySymbolReplace";
        public const string SlotParamsKey = "SlotParams";
        public const string BetRangeIdKey = "BetRangeId";
        public const string ReplaceIconsSourceKey = "ReplaceIconsSource";
        /// <summary>
        /// nameof makes the text "BonusGameInfo" and keeps it in step if the constant is renamed.
        /// </summary>
        public const string BonusGameInfo = nameof(BonusGameInfo);
    }
}
