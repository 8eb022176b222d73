namespace BRITEVEX.StampCards.Api
{
    /// <summary>Starts the stamp cards on the payment page and in a machine (the stamp cards feature answers it).</summary>
    public interface IStampCardsStarter
    {
        /// <summary>The controller that shows the stamp cards' rewards on the view context.</summary>
        SF.Common.Controllers.Infra.ControllerBase GetStampCardsRewardController(SF.Common.UI.IViewContext viewContext);
    }
}
