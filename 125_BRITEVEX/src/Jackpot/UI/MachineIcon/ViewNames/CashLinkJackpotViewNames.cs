/*
 * Supplies the CashLink arena view name, on top of the shared jackpot view names inherited from
 * JackpotViewNames.
 */
namespace BRITEVEX.Jackpot.UI.MachineIcon.ViewNames
{
    public class CashLinkJackpotViewNames : JackpotViewNames, IJackpotViewNames
    {
        #region Implementation of IJackpotViewNames

        public string JackpotArenaPart =>  "CashLink";
        #endregion
    }
}
