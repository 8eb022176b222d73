/*
 * Declares the callback a presenter receives when the item selection changes.
 */
using BRITEVEX.ChooseYourOwnFeature.Model;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public interface IChooseYourOwnFeaturePresenter
    {
        void OnSelectionUpdated(ChooseYourOwnFeatureItemModel model);
    }
}
