// Stand-in written from the program's callers: SF.Common.API.TournamaniaGameController is used here but not held by this program.

namespace SF.Common.API
{
    public partial class TournamaniaGameController
    {
        public virtual int GameId { get; set; }
        public virtual global::BRITEVEX.Games.API.Model.GameModel GameInfo { get; set; }
        public virtual dynamic InfoRequestTask { get; set; }
    }
}
