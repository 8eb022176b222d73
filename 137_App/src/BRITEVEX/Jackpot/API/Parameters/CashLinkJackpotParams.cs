// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Parameters.CashLinkJackpotParams is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial class CashLinkJackpotParams
    {
        public CashLinkJackpotParams() { }
        public virtual global::Monosyne.Scene.V3.ContainerNode ButtonHolder { get; set; }
        public CashLinkJackpotParams(global::Monosyne.Scene.V3.ContainerNode featureHolder, global::Monosyne.Scene.V3.ContainerNode panelHolder, int gameId) { }
        public virtual int GameId { get; set; }
        public virtual global::Monosyne.Scene.V3.ContainerNode PanelHolder { get; set; }
    }
}
