// Stand-in written from the program's callers: ReelsEngine.BaseGame.ReelNetAPI.SpinResponse is used here but not held by this program.

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public partial class SpinResponse
    {
        public virtual global::BRITEVEX.GameNRE.Model.FreeSpin FreeSpins { get; set; }
        public virtual global::BRITEVEX.Machines.Games.Game520.Slot.Utils.GrandSumoCoinGrabType GetCoinGrabType(global::BRITEVEX.Machines.Games.Game520.ISlotComponents520Configuration arg0) => default;
        public virtual bool IsBonus { get; set; }
        public static bool IsScatter { get; set; }
        public virtual dynamic ViewReels { get; set; }
        public virtual dynamic WinLines { get; set; }
    }
}
