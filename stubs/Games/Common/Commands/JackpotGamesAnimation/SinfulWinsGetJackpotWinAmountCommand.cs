// Stand-in written from the program's callers: Games.Common.Commands.JackpotGamesAnimation.SinfulWinsGetJackpotWinAmountCommand is used here but not held by this program.

namespace Games.Common.Commands.JackpotGamesAnimation
{
    public partial class SinfulWinsGetJackpotWinAmountCommand
    {
        public SinfulWinsGetJackpotWinAmountCommand() { }
        public SinfulWinsGetJackpotWinAmountCommand(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderGeneralInfo arg0) { }
    }
}
