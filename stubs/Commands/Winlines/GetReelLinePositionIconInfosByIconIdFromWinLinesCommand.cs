// Stand-in written from the program's callers: Commands.Winlines.GetReelLinePositionIconInfosByIconIdFromWinLinesCommand is used here but not held by this program.

namespace Commands.Winlines
{
    public partial class GetReelLinePositionIconInfosByIconIdFromWinLinesCommand
    {
        public GetReelLinePositionIconInfosByIconIdFromWinLinesCommand() { }
        public GetReelLinePositionIconInfosByIconIdFromWinLinesCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::System.Collections.Generic.List<int> allScatterIcons) { }
    }
}
