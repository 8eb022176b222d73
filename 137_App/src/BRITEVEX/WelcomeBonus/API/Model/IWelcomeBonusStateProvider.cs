namespace BRITEVEX.WelcomeBonus.API.Model
{
    /// <summary>
    /// The coins of the welcome bonus collected in this session (112's WelcomeBonusState); 0 until one is collected.
    /// </summary>
    public interface IWelcomeBonusStateProvider
    {
        double WelcomeBonus { get; }
    }
}
