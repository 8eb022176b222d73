/*
 * Holds the spin modes the nudging replacer acts on and its threshold icon value.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.NudgingIcon
{
    public class NudgingIconReplacerConfig : IDto
    {
        public string[] ReplacerActiveModes;
        public int NudgingIconThreshold;
    }
}
