// Stand-in written from the program's callers: BRITEVEX.LevelUp.API.Model.LevelUpPopupInfo is used here but not held by this program.

namespace BRITEVEX.LevelUp.API.Model
{
    public partial class LevelUpPopupInfo
    {
        public virtual double ClubPoints { get; set; }
        public virtual double CoinsGift { get; set; }
        public virtual bool IsNotificationMode { get; set; }
        public virtual int Level { get; set; }
        public virtual double MaxBet { get; set; }
        public virtual dynamic MaxMegaBonus { get; set; }
        public virtual global::BRITEVEX.GameSharing.API.Model.ShareTokenProvider ShareTokens { get; set; }
        public virtual dynamic SpecialBonus { get; set; }
        public virtual double TrsPoints { get; set; }
    }
}
