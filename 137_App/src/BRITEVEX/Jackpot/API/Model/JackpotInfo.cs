// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotInfo is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class JackpotInfo
    {
        public virtual int Id { get; set; }
        public virtual global::BRITEVEX.Jackpot.API.Model.JackpotKind JackpotKind { get; set; }
        public virtual global::Monosyne.Ext.JackpotPool[] Pools { get; set; }
        public virtual long? Timestamp { get; set; }
    }
}
