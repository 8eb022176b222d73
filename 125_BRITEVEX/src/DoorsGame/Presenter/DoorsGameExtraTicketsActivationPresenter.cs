/*
 * Passes the extra-tickets count to its view as text made by int.ToString, so 3 arrives as "3" and
 * no other formatting is applied.
 */
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.Presenter
{
    public class DoorsGameExtraTicketsActivationPresenter : PresenterBase<IDoorsGameExtraTicketsActivationView>
    {
        public DoorsGameExtraTicketsActivationPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetExtraTicketsCount(int count)
        {
            View.SetExtraTickets(count.ToString());
        }
    }
}
