// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GlamorousDiamondsJackpotWinAnticipationFeatureSet is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GlamorousDiamondsJackpotWinAnticipationFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public GlamorousDiamondsJackpotWinAnticipationFeatureSet() { }
        public GlamorousDiamondsJackpotWinAnticipationFeatureSet(dynamic jackpotAnticipationResourcePaths, int arg1, int arg2, int arg3, int arg4, dynamic personalizedJackpots, global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> personalJackpotKeysByMachineId) { }
    }
}
