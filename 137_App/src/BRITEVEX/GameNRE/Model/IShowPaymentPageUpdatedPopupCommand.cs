// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.IShowPaymentPageUpdatedPopupCommand is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial interface IShowPaymentPageUpdatedPopupCommand
    {
        global::System.Threading.Tasks.Task Execute(global::BRITEVEX.Machines.LevelUp.LevelUpPopupComponent arg0);
    }
}
