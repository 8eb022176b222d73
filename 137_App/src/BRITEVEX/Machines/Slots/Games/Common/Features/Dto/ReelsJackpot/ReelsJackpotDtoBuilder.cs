// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotDtoBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot
{
    public partial class ReelsJackpotDtoBuilder
    {
        public ReelsJackpotDtoBuilder() { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotModelDto Build() => default;
        public ReelsJackpotDtoBuilder(global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse, dynamic arg2, dynamic betManager, int[] allJackpotIds) { }
        public virtual void SetDtoFactory(global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder.IReelsJackpotModelDtoFactory dtoFactory) { }
        public virtual void SetInfoFactory(global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder.IReelsJackpotModelInfoFactory infoFactory) { }
        public virtual void SetPrizePoolCalculator(global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.IReelsJackpotPrizePoolCalculator prizePoolCalculator) { }
    }
}
