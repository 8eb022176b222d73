// Stand-in written from the program's callers: Common.Commands.JackpotGamesAnimation.SinfulWinsGetScatterLineWinAmountCommand is used here but not held by this program.

namespace Common.Commands.JackpotGamesAnimation
{
    public partial class SinfulWinsGetScatterLineWinAmountCommand
    {
        public SinfulWinsGetScatterLineWinAmountCommand() { }
        public SinfulWinsGetScatterLineWinAmountCommand(dynamic winLines) { }
    }
}
