/*
 * Supplies the SuperJackpot arena view name, on top of the shared names inherited from
 * JackpotViewNames.
 */
namespace BRITEVEX.Jackpot.UI.MachineIcon.ViewNames
{
    public class SuperJackpotViewNames : JackpotViewNames, IJackpotViewNames
    {
        #region Implementation of IJackpotViewNames

        public string JackpotArenaPart => "SuperJackpot";
        #endregion
    }
}
