/*
 * Holds a machine's trophy group state and its entries for each trophy.
 */
using System.Collections.Generic;

namespace BRITEVEX.Trophies.Common.Model
{
    public class TrophiesStateModel
    {
        public string Group;
        public TrophiesStatus Status;
        public int Total;
        public int Earned;
        /// <summary>
        /// Starts as an empty list, so callers can iterate it without a null check.
        /// </summary>
        public List<TrophiesModel> TrophiesInfos = new List<TrophiesModel>();
        public bool IsEmpty;
        
        /// <summary>
        /// Shared instance with IsEmpty set, marking a missing state.
        /// </summary>
        public static TrophiesStateModel Empty = new TrophiesStateModel
        {
            IsEmpty = true
        };
    }

    public class TrophiesModel
    {
        public int Index;
        public TrophiesState State;
        public Api.Model.TrophiesType Type;
        /// <summary>
        /// Progress and EarnedTimes are nullable, so an absent value stays distinct from zero.
        /// </summary>
        public float? Progress;
        public int? EarnedTimes;
        public long EarnedTs;
        public long? BundleId;
    }
}
