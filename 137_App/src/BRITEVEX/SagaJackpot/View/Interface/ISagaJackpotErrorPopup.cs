using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SagaJackpot.View.Interface
{
    /// <summary>
    /// The saga jackpot error popup as its presenter sees it (its collect button closes it).
    /// </summary>
    public interface ISagaJackpotErrorPopup : IPresenterView
    {
    }
}
