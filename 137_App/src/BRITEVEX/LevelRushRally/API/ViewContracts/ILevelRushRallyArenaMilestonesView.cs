using System.Collections.Generic;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using Monosyne;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The milestone track: a card for each milestone of the intro's data.
    /// </summary>
    public interface ILevelRushRallyArenaMilestonesView
    {
        IEnumerable<ILevelRushRallyArenaMilestoneView> MilestoneViews { get; }

        void SetMilestones(LevelRushRallyArenaIntroViewData viewData);

        Size GetDefaultScrollItemSize();
    }
}
