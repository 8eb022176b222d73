namespace BRITEVEX.WelcomeBonus.API.Model
{
    /// <summary>
    /// Records the coins of the welcome bonus just collected (112's WelcomeBonusState).
    /// </summary>
    public interface IWelcomeBonusStateMutator
    {
        void UpdateState(double welcomeBonus);
    }
}
