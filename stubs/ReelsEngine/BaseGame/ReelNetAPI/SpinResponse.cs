// Stand-in for the reel engine's spin response (ReelsEngine.BaseGame.ReelNetAPI.SpinResponse): the icons the reels stop on (a list of rows a reel) and the win lines, as its callers read them.

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public partial class SpinResponse
    {
        public virtual global::BRITEVEX.GameNRE.Model.FreeSpin FreeSpins { get; set; }
        public virtual global::BRITEVEX.Machines.Games.Game520.Slot.Utils.GrandSumoCoinGrabType GetCoinGrabType(global::BRITEVEX.Machines.Games.Game520.ISlotComponents520Configuration arg0) => default;
        public virtual bool IsBonus { get; set; }
        public virtual bool IsScatter { get; set; }
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> ViewReels { get; set; }
        public virtual global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.ReelNetAPI.Line> WinLines { get; set; }
    }
}
