using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.Viper.Extensions.Timer.View;
using Monosyne;

namespace BRITEVEX.LevelRushRally.API.ViewContracts
{
    /// <summary>
    /// The arena's intro: the milestone track and the preview of the next milestone, which lands on the track.
    /// </summary>
    public interface ILevelRushRallyArenaIntroView : ITransitionableView, IFrameObserver
    {
        event Action PreviewAppeared;

        Vector2D PreviewPosition { get; set; }

        IEnumerable<ILevelRushRallyArenaMilestoneView> MilestoneViews { get; }

        float LandingTimeMs { get; }

        Task<Unit> InitializeView(LevelRushRallyArenaIntroViewData viewData, LevelRushRallyArenaMilestoneViewData previewData);

        Vector2D CalculateMilestonePosition(int index);
    }
}
