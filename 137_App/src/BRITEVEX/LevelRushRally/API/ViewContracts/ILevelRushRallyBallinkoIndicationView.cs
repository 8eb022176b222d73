namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The Ballinko logo shown on the milestone whose reward is the Ballinko game.
    /// </summary>
    public interface ILevelRushRallyBallinkoIndicationView
    {
    }
}
