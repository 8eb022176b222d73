// Stand-in written from the program's callers: BRITEVEX.Tournamania.API.Model.ContestInfoModel is used here but not held by this program.

namespace BRITEVEX.Tournamania.API.Model
{
    public partial class ContestInfoModel
    {
        /// <summary>
        /// Each property here is a virtual auto-property with a public setter, so any holder may
        /// overwrite it and a derived type may override it; none checks its value.
        /// </summary>
        public virtual global::System.TimeSpan Duration { get; set; }
        public virtual global::BRITEVEX.Games.API.GameIcon.GameIconViewModel[] Games { get; set; }
        public virtual global::System.TimeSpan LeftToEnd { get; set; }
        public virtual int LevelFrom { get; set; }
        /// <summary>
        /// Nothing here keeps LevelTo at or above LevelFrom.
        /// </summary>
        public virtual int LevelTo { get; set; }
        public virtual global::BRITEVEX.Tournamania.API.Model.ContestUserInfoModel Me { get; set; }
        public virtual global::BRITEVEX.Tournamania.API.Model.ContestUserInfoModel[] Players { get; set; }
        public virtual double Prize { get; set; }
        /// <summary>
        /// Kept as a List, unlike Players and Top3, which are arrays; nothing here ties PrizesCount
        /// to its count.
        /// </summary>
        public virtual global::System.Collections.Generic.List<global::BRITEVEX.Tournamania.API.Model.ContestDistributionModel> PrizeDistribution { get; set; }
        public virtual int PrizesCount { get; set; }
        public virtual global::BRITEVEX.Tournamania.API.Model.ContestUserInfoModel[] Top3 { get; set; }
        public virtual int TotalPlayers { get; set; }
    }
}
