// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotModelInfo,
// one jackpot of the reels jackpot model as the info factory makes it (its seed, multiplier, collecting state, visibility).

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot
{
    public class ReelsJackpotModelInfo
    {
        public ReelsJackpotModelInfo(int id, double seed, double multiplier, double previousPrizePool, bool isCollecting, bool isVisible)
        {
            Id = id;
            Seed = seed;
            Multiplier = multiplier;
            PreviousPrizePool = previousPrizePool;
            IsCollecting = isCollecting;
            IsVisible = isVisible;
        }

        public int Id { get; }

        public double Seed { get; }

        public double Multiplier { get; }

        public double PreviousPrizePool { get; }

        public bool IsCollecting { get; }

        public bool IsVisible { get; }

        // Guessed: no caller shows how a jackpot's scene item is named; the jackpot id as text.
        public string ResourceId => Id.ToString();
    }
}
