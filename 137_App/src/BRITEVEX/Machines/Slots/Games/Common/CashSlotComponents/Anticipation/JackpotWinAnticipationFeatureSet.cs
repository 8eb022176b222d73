// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.JackpotWinAnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public partial class JackpotWinAnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>
        /// Overrides the base Id with the shared constant, so every instance reports the same id
        /// whichever constructor built it.
        /// </summary>
        public override string Id => CommonConstants.JackpotWinAnticipationFeatureId;
        public JackpotWinAnticipationFeatureSet() { }
        /// <summary>
        /// Takes resource paths keyed by int and personal jackpot keys keyed by machine id besides
        /// the other arguments; its body is empty, so an instance made here behaves as one from the
        /// bare constructor.
        /// </summary>
        public JackpotWinAnticipationFeatureSet(global::System.Collections.Generic.Dictionary<int, string> jackpotAnticipationResourcePaths, int arg1, int arg2, int arg3, dynamic grizzlyKing, global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> personalJackpotKeysByMachineId, string arg6, bool arg7) { }
    }
}
