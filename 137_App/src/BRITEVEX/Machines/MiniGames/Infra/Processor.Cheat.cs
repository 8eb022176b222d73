// Written from the program's callers: the part of BRITEVEX.Machines.MiniGames.Infra.Processor that declares ProcessCheat, the hook
// Process calls when the server answered another selection than the player's. It is a partial method with no body in this
// program (the cheat handling is not held), so the call is left out when built.
using BRITEVEX.GameNRE.Model;
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public partial class Processor
    {
        partial void ProcessCheat(SelectionResult selectionResult, CommonResponse response);
    }
}
