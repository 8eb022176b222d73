// Written from the program's callers: 348's signs round reads a PickDto that no file holds (the generator had put it under
// NewMinigameEngine.Core). One pick of the signs bonus: the multiplier the picked sign reveals, whether another pick
// follows, and (DtoBase) every sign's value, the level amount and the total win.
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Slots.Games.Game348.MiniGame
{
    public class PickDto : DtoBase
    {
        public int Multiplier;

        public bool PickAgain;
    }
}
