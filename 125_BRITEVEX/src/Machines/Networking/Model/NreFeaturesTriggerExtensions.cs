/*
 * Provides LINQ-style queries over feature triggers: filters by target, trigger or win type, set
 * intersection, matching of triggers against the wins that reference them, and typed extraction of
 * trigger values. Every query is built on Where, Intersect or SelectMany and is deferred.
 * Filtering, conversion and casting run only when the result is enumerated, any exception appears
 * only then, and all of it runs again on each enumeration. The matching methods use GetIdByWinType
 * to turn a win's first value into the id that a trigger's TriggerId must equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Collection;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model
{
    public static class NreFeaturesTriggerExtensions
    {
        #region ByType

        /// <summary>
        /// Uses string ==, so the match is ordinal and case-sensitive, and a null targetType
        /// matches only triggers whose TargetType is null.
        /// </summary>
        public static IEnumerable<NreFeaturesTrigger> ByTargetType(this IEnumerable<NreFeaturesTrigger> featuresTriggers, string targetType)
        {
            return featuresTriggers.Where(trigger => trigger.TargetType == targetType);
        }

        /// <summary>
        /// Both fields must match; for example ("X", 3) keeps a trigger of type "X" with TargetId 3
        /// but not one with TargetId 4.
        /// </summary>
        public static IEnumerable<NreFeaturesTrigger> ByTarget(this IEnumerable<NreFeaturesTrigger> featuresTriggers, string targetType, int targetId)
        {
            return featuresTriggers.Where(trigger => trigger.TargetType == targetType && trigger.TargetId == targetId);
        }

        /// <summary>
        /// targetIds is searched once for each trigger and read at enumeration time, so a lazily
        /// built sequence is re-enumerated per trigger; an empty targetIds yields nothing.
        /// </summary>
        public static IEnumerable<NreFeaturesTrigger> ByTargetIds(this IEnumerable<NreFeaturesTrigger> featuresTriggers, IEnumerable<int> targetIds)
        {
            return featuresTriggers.Where(trigger => targetIds.Contains(trigger.TargetId));
        }

        public static IEnumerable<NreFeaturesTrigger> ByTriggerType(this IEnumerable<NreFeaturesTrigger> featuresTriggers, string triggerType)
        {
            return featuresTriggers.Where(trigger => trigger.TriggerType == triggerType);
        }

        /// <summary>The form 520 calls (a trigger type alone): the triggers of that type.</summary>
        public static IEnumerable<NreFeaturesTrigger> ByTrigger(this IEnumerable<NreFeaturesTrigger> featuresTriggers, string triggerType)
        {
            return featuresTriggers.ByTriggerType(triggerType);
        }

        /// <summary>
        /// Narrows ByTriggerType further: a trigger passes only when its TriggerId also equals
        /// triggerId.
        /// </summary>
        public static IEnumerable<NreFeaturesTrigger> ByTrigger(this IEnumerable<NreFeaturesTrigger> featuresTriggers, string triggerType, int triggerId)
        {
            return featuresTriggers.Where(trigger => trigger.TriggerType == triggerType && trigger.TriggerId == triggerId);
        }

        public static IEnumerable<NreFeaturesTrigger> ByTriggerIds(this IEnumerable<NreFeaturesTrigger> featuresTriggers, IEnumerable<int> triggerIds)
        {
            return featuresTriggers.Where(trigger => triggerIds.Contains(trigger.TriggerId));
        }

        /// <summary>
        /// This is the filter that GetValues uses to choose the triggers whose values it reads.
        /// </summary>
        public static IEnumerable<NreFeaturesTrigger> ByWinType(this IEnumerable<NreFeaturesTrigger> featuresTriggers, FeaturesType winType)
        {
            return featuresTriggers.Where(trigger => trigger.WinType == winType);
        }

        #endregion

        #region Intersections

        /// <summary>
        /// Keeps the triggers of the first sequence that also occur in the second, each at most
        /// once and in first-sequence order, using the default equality comparer of
        /// NreFeaturesTrigger.
        /// </summary>
        public static IEnumerable<NreFeaturesTrigger> GetIntersectionsByFeature(this IEnumerable<NreFeaturesTrigger> featuresTriggers1, IEnumerable<NreFeaturesTrigger> featuresTriggers2)
        {
            return featuresTriggers1.Intersect(featuresTriggers2);
        }
        #endregion

        #region FeaturesTriggersWhere
        /// <summary>
        /// Keeps each trigger of allFeaturesTriggers whose WinType equals the converted TriggerType
        /// of any trigger in featuresTriggers. Ids are not compared, and typeConverter is not
        /// defaulted here, so it must be non-null.
        /// </summary>
        [Obsolete("use GetFeatureTriggerWhereWinTypeIsTriggerType")]
        public static IEnumerable<NreFeaturesTrigger> GetFeatureTriggerWhereWinTypeIsTriggerTypeOld(this IEnumerable<NreFeaturesTrigger> featuresTriggers, IEnumerable<NreFeaturesTrigger> allFeaturesTriggers, IFeatureTypeConverter typeConverter)
        {
            return allFeaturesTriggers.Where(trigger => featuresTriggers.Any(featuresTrigger => trigger.WinType == typeConverter.ConvertToFeaturesType(featuresTrigger.TriggerType)));
        }

        /// <summary>
        /// Keeps each candidate in allFeaturesTriggers that a given trigger points to. The given
        /// trigger's WinType must equal the candidate's TriggerType converted to FeaturesType, and
        /// the candidate's TriggerId must equal the id read from the given trigger's first value.
        /// Example: a given trigger with WinType MiniGame and Values[0] = 5 keeps a candidate whose
        /// TriggerType converts to MiniGame and whose TriggerId is 5. Because &amp;&amp;
        /// short-circuits, GetIdByWinType runs only after the types match.
        /// </summary>
        public static IEnumerable<NreFeaturesTrigger> GetFeatureTriggerWhereWinTypeIsTriggerType(this IEnumerable<NreFeaturesTrigger> featuresTriggers, IEnumerable<NreFeaturesTrigger> allFeaturesTriggers, IFeatureTypeConverter typeConverter = null)
        {
            // A null converter is swapped for the shared default before the lambdas capture the
            // variable, so they see the default rather than the null argument.
            if (typeConverter == null) typeConverter = FeatureTypeConverter.DefaultFeatureTypeConverter;
            var resutl = allFeaturesTriggers
                .Where(trigger => featuresTriggers
                    .Any(featuresTrigger => featuresTrigger.WinType == typeConverter.ConvertToFeaturesType(trigger.TriggerType) &&
                                                trigger.TriggerId == GetIdByWinType(featuresTrigger)));
            return resutl;
        }
        /// <summary>
        /// Performs the reverse lookup. It keeps each candidate whose WinType, converted to text,
        /// equals some given trigger's TriggerType and whose first-value id equals that trigger's
        /// TriggerId. Example: a given trigger with TriggerId 5 and the MiniGame type text keeps a
        /// candidate with WinType MiniGame and Values[0] = 5. Here GetIdByWinType reads the
        /// candidate, and only after the type text matches.
        /// </summary>
        public static IEnumerable<NreFeaturesTrigger> GetFeatureTriggerWhereTriggerTypeIsWinType(this IEnumerable<NreFeaturesTrigger> featuresTriggers, IEnumerable<NreFeaturesTrigger> allFeaturesTriggers, IFeatureTypeConverter typeConverter = null)
        {
            if (typeConverter == null) typeConverter = FeatureTypeConverter.DefaultFeatureTypeConverter;
            var resutl = allFeaturesTriggers
                .Where(trigger => featuresTriggers
                    .Any(featuresTrigger => featuresTrigger.TriggerType == typeConverter.ConvertToTextType(trigger.WinType) &&
                                                featuresTrigger.TriggerId == GetIdByWinType(trigger)));
            return resutl;
        }
        /// <summary>
        /// Reads the id a win refers to from its first value; every supported type needs at least
        /// one element in Values.
        /// </summary>
        static int GetIdByWinType(NreFeaturesTrigger featuresMessage)
        {
            switch (featuresMessage.WinType)
            {
                case FeaturesType.MiniGame:
                case FeaturesType.BonusGame:
                case FeaturesType.CustomFeature:
                case FeaturesType.TierProgress:
                case FeaturesType.CoinBackMode:
                case FeaturesType.CollectionItem:
                    // Convert.ToInt32 accepts any IConvertible, such as a boxed long, a double
                    // (rounded) or a numeric string, and returns 0 for null.
                    return Convert.ToInt32(featuresMessage.Values[0]);
                case FeaturesType.Checkpoint:
                    var checkpointInfo = featuresMessage.Values[0] as NreCheckpointInfo;
                    if (checkpointInfo != null)
                    {
                        return checkpointInfo.id;
                    }
                    throw new ArgumentException();
                case FeaturesType.Combination:
                    var combination = featuresMessage.Values[0] as NreCombinationInfo;
                    if (combination != null)
                    {
                        return combination.id;
                    }
                    throw new ArgumentException();
                // Any other win type, FreeSpins or Coins for instance, throws here, so the
                // matching queries fail during enumeration if such a win type reaches this call.
                default:
                    throw new ArgumentException();
            }
        }
        #endregion

        public static MinTotalBetCollection GetMinTotalBetCollection(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return new MinTotalBetCollection(featuresTriggers);
        }

        #region FeaturesTriggersValues

        /// <summary>
        /// Each typed getter below is GetValues fixed to one FeaturesType and one element type,
        /// which must be the exact runtime type stored in Values.
        /// </summary>
        public static IEnumerable<int> GetBonusGameValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<int>(featuresTriggers, FeaturesType.BonusGame);
        }

        public static IEnumerable<int> GetMiniGameValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<int>(featuresTriggers, FeaturesType.MiniGame);
        }

        public static IEnumerable<int> GetFreeSpinsValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<int>(featuresTriggers, FeaturesType.FreeSpins);
        }

        /// <summary>
        /// Coins values must be stored as boxed double, because a boxed int does not unbox to
        /// double.
        /// </summary>
        public static IEnumerable<double> GetCoinsValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<double>(featuresTriggers, FeaturesType.Coins);
        }

        public static IEnumerable<NreUpgradeWinInfo> GetChangeIconValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreUpgradeWinInfo>(featuresTriggers, FeaturesType.ChangeIcon);
        }

        public static IEnumerable<NreSwapIconInfo> GetSwapIconValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreSwapIconInfo>(featuresTriggers, FeaturesType.SwapIcon);
        }

        public static IEnumerable<NreMoveIconInfo> GetMoveIconValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreMoveIconInfo>(featuresTriggers, FeaturesType.MoveIcon);
        }

        public static IEnumerable<NreReelStripMessage> GetReelStripsValues (this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreReelStripMessage>(featuresTriggers, FeaturesType.ChangeReelStrip);
        }

        public static IEnumerable<NreJackPotInfo> GetJackPotValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreJackPotInfo>(featuresTriggers, FeaturesType.JackPot);
        }

        public static IEnumerable<int> GetNextGameFieldZonesValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<int>(featuresTriggers, FeaturesType.NextGameFild);
        }

        public static IEnumerable<double> GetPrizePoolValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<double>(featuresTriggers, FeaturesType.PrizePool);
        }

        public static IEnumerable<NreCheckpointInfo> GetCheckpointValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreCheckpointInfo>(featuresTriggers, FeaturesType.Checkpoint);
        }

        public static IEnumerable<NreCombinationInfo> GetCombinationValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreCombinationInfo>(featuresTriggers, FeaturesType.Combination);
        }

        public static IEnumerable<double> GetMultiplierValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<double>(featuresTriggers, FeaturesType.Multiplier);
        }

        public static IEnumerable<JackpotType> GetJackPotTypeValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<JackpotType>(featuresTriggers, FeaturesType.JackpotType);
        }

        public static IEnumerable<int> GetCollectingItemValue(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<int>(featuresTriggers, FeaturesType.CollectionItem);
        }

        public static IEnumerable<int> GetFreeSpinsModeIdValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<int>(featuresTriggers, FeaturesType.FreeSpinMode);
        }

        public static IEnumerable<NreProgressReset> GetProgressResetValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreProgressReset>(featuresTriggers, FeaturesType.ProgressReset);
        }

        public static IEnumerable<NreMoveIconInfo> GetPositionTrackerValues(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreMoveIconInfo>(featuresTriggers, FeaturesType.PositionTracker);
        }

        public static IEnumerable<NreJackpotBetRanges> GetJackpotBetRanges(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreJackpotBetRanges>(featuresTriggers, FeaturesType.JackpotBetRanges);
        }

        public static IEnumerable<NreTotalBets> GetSmartTotalBets(this IEnumerable<NreFeaturesTrigger> featuresTriggers)
        {
            return GetValues<NreTotalBets>(featuresTriggers, FeaturesType.SmartTotalBet);
        }

        /// <summary>
        /// Flattens the Values of all triggers with the given win type, in trigger order and then
        /// value order; a trigger with empty Values contributes nothing.
        /// </summary>
        public static IEnumerable<T> GetValues<T>(this IEnumerable<NreFeaturesTrigger> featuresTriggers, FeaturesType featuresType)
        {
            // (T)o is an unboxing or reference cast, not a numeric conversion. A type mismatch
            // therefore throws InvalidCastException during enumeration, and unboxing null to a
            // value type throws NullReferenceException.
            return featuresTriggers.ByWinType(featuresType).SelectMany(trigger => trigger.Values.Select(o => (T)o));
        }
        #endregion
    }
}
