// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.IsCachlinkResponseCommandParams is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class IsCachlinkResponseCommandParams
    {
        public virtual int GameId { get; set; }
        public virtual dynamic JackpotTokenId { get; set; }
    }
}
