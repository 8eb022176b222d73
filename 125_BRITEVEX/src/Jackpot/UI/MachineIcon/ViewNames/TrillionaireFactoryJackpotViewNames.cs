/*
 * Supplies the TrillionaireLink view names. Its LinkedJpChain and LinkedJackpotPart hide the base
 * properties rather than override them, so code holding a JackpotViewNames reference still reads
 * the base strings.
 */
namespace BRITEVEX.Jackpot.UI.MachineIcon.ViewNames
{
    public class TrillionaireFactoryJackpotViewNames : JackpotViewNames, IJackpotViewNames
    {
        #region Implementation of IJackpotViewNames

        public string JackpotArenaPart => "TrillionaireLink";
        public string LinkedJpChain => "TrillionaireLinkChain";
        public string LinkedJackpotPart => "TrillionaireLink";
        #endregion
    }
}
