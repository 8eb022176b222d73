// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.CheckIfCollectedJackpotExistsCommand is used here but not held by this program.
// Whether the spin collected any of the reels jackpots.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot;
namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public class CheckIfCollectedJackpotExistsCommand : ICommandWithResult<bool>
    {
        private readonly IFeatureBuilderGeneralInfo _reelsJackpotInfo;

        public CheckIfCollectedJackpotExistsCommand(IFeatureBuilderGeneralInfo reelsJackpotInfo)
        {
            _reelsJackpotInfo = reelsJackpotInfo;
        }

        public bool Result { get; private set; }

        public void Execute()
        {
            Result = false;
            _reelsJackpotInfo?.RunIfReelsJackpotCollected(dto => Result = true);
        }

    }
}
