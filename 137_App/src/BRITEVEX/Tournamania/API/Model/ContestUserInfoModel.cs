// Stand-in written from the program's callers: BRITEVEX.Tournamania.API.Model.ContestUserInfoModel is used here but not held by this program.

namespace BRITEVEX.Tournamania.API.Model
{
    public partial class ContestUserInfoModel
    {
        public virtual int ContestMaxPlayers { get; set; }
        /// <summary>
        /// Returns default, which is null for a string, whatever size is asked.
        /// </summary>
        public virtual string GetAvatarForSize(global::Monosyne.Size imageSize) => default;
        public virtual bool HasEnteredContest { get; set; }
        /// <summary>
        /// HasRank and Rank are set apart, as are IsInPrizeList and Prize; nothing here keeps
        /// either pair consistent.
        /// </summary>
        public virtual bool HasRank { get; set; }
        public virtual bool IsInPrizeList { get; set; }
        public virtual bool IsMe { get; set; }
        public virtual bool IsPlayingContestInLooserGroup { get; set; }
        public virtual bool IsSocialNetwork { get; set; }
        public virtual string Name { get; set; }
        public virtual double Prize { get; set; }
        public virtual int Rank { get; set; }
        public virtual long Score { get; set; }
        public virtual string SnId { get; set; }
        /// <summary>
        /// A sprite sheet held directly, which ModelExtensions.SetSpriteFrameSheetReference hands
        /// to a web image node.
        /// </summary>
        public virtual global::Monosyne.Sprite.SpriteFrameSheet StandaloneAvatar { get; set; }
    }
}
