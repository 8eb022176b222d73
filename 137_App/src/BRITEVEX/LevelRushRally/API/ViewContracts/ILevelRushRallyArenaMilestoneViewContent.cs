using BRITEVEX.LevelRushRally.API.ViewContracts.Data;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// A milestone card's content: its rewards as its data gives them.
    /// </summary>
    public interface ILevelRushRallyArenaMilestoneViewContent
    {
        LevelRushRallyArenaMilestoneViewData ViewData { get; }
    }
}
