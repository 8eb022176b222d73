/*
 * String names of jackpot-related view parts, exposed for machine icons.
 */
namespace BRITEVEX.Jackpot.UI.MachineIcon.ViewNames {
    public interface IJackpotViewNames {
        string JackpotArenaPart { get; }
        string JackpotTournamaniaPart { get; }
        string LinkedJackpotPart { get; }
        string LinkedJpChain { get; }
    }
}
