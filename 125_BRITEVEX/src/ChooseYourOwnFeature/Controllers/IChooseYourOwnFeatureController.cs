/*
 * Declares handling a free-spins mode change, given the current configuration and the chosen item.
 */
using BRITEVEX.ChooseYourOwnFeature.Model;

namespace BRITEVEX.ChooseYourOwnFeature.Controllers
{
    public interface IChooseYourOwnFeatureController
    {
        void HandleFSModeChanged(ChooseYourOwnFeatureParamsModel currentConfig, ChooseYourOwnFeatureItemModel model);
    }
}
