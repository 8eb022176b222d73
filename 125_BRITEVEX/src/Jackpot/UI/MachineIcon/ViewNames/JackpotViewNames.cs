/*
 * Holds fixed view-name strings shared by the jackpot view-name classes, each of which adds its
 * own arena name.
 */
namespace BRITEVEX.Jackpot.UI.MachineIcon.ViewNames
{
    public abstract class JackpotViewNames
    {
        public string JackpotTournamaniaPart => "JackpotJp";

        public string LinkedJackpotPart => "LinkedJackpotIndication";

        public string LinkedJpChain => "LinkedJackpotChain";
    }
}
