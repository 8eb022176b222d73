/*
 * Contract for animating the appearance of a list of trophy panel views together with a detail
 * view for one trophy state, completing with Unit.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.MainPanel.View;

namespace BRITEVEX.Trophies.MainPanel.Utils
{
    public interface ITrophiesAppearanceAnimator
    {
        Task<Unit> Show(
            List<TrophiesPanelView> trophiesList,
            ITrophiesAppearanceView detailView,
            TrophiesState state);
    }
}
