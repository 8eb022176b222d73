using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.TopPanelIndication.Presenter.Model;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Presenter.Builder
{
    /// <summary>
    /// Строит вью модель Level Rush Rally для показа панели.
    /// </summary>
    public interface ILevelRushRallyTopPanelViewModelBuilder
    {
        /// <summary>
        /// Строит вью модель Level Rush Rally для показа панели.
        /// </summary>
        /// <param name="dto">Dto Level Rush Rally.</param>
        /// <returns>Вью модель Level Rush Rally.</returns>
        LevelRushTopPanelNotificationViewModel Build(LevelRushRallyChallengeState dto);
    }
}
