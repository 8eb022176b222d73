// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.MultiplierReelsJackpotModelInfoFactory,
// the reels jackpot info factory with some jackpots hidden (364 hides its invisible ids).
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class MultiplierReelsJackpotModelInfoFactory : ReelsJackpotModelInfoFactory
    {
        private readonly int[] _invisibleJackpotIds;

        public MultiplierReelsJackpotModelInfoFactory()
            : this(Array.Empty<int>())
        {
        }

        public MultiplierReelsJackpotModelInfoFactory(int[] invisibleJackpotIds)
        {
            _invisibleJackpotIds = invisibleJackpotIds ?? Array.Empty<int>();
        }

        protected override bool IsVisible(int jackpotId)
        {
            return !_invisibleJackpotIds.Contains(jackpotId);
        }
    }
}
