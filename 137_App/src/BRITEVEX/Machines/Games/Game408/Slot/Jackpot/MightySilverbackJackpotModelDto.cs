// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.Jackpot.MightySilverbackJackpotModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot.Jackpot
{
    public partial class MightySilverbackJackpotModelDto : global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto
    {
        public MightySilverbackJackpotModelDto() { }
        public MightySilverbackJackpotModelDto(global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<int, double>> arg0, double finalWinAmount, double initialFreeSpinsWinAmount, dynamic arg3) { }
        public virtual dynamic Rewards { get; set; }
    }
}
