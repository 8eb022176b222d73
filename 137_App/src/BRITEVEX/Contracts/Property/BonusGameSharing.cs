// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.BonusGameSharing is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class BonusGameSharing
    {
        public BonusGameSharing() { }
        public BonusGameSharing(double bonusResult, dynamic arg1) { }
        public static dynamic Event { get; set; }
        public virtual int GameId { get; set; }
        public virtual string GameName { get; set; }
        public virtual string UserName { get; set; }
    }
}
