namespace BRITEVEX.StampCards.Api
{
    /// <summary>Starts the stamp cards on the payment page (the stamp cards feature answers it).</summary>
    public interface IStampCardsStarter
    {
    }
}
