/*
 * Presenter for the saga jackpot error popup view; it adds nothing to the base presenter and
 * passes its parameters through.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SagaJackpot.View.Interface;

namespace BRITEVEX.SagaJackpot.View.Presenter
{
    public class SagaJackpotErrorPopupPresenter : PresenterBase<ISagaJackpotErrorPopup>
    {
        public SagaJackpotErrorPopupPresenter(PresenterParameters parameters) : base(parameters)
        {
        }
    }
}
