namespace BRITEVEX.WelcomeBonus.API.Model
{
    /// <summary>
    /// What the welcome screen and the first machine need of the welcome bonus (112's WelcomeBonusSettings): whether
    /// the shown balance must leave out the bonus still to be presented, and its amount.
    /// </summary>
    public interface IWelcomeBonusSettings
    {
        bool NeedDecreaseBalance { get; }

        double GetWelcomeBonusValue();
    }
}
