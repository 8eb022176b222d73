/*
 * Declares a selector item view that raises SelectionUpdated with its model, changes its text, and
 * marks its selected and new-label state from a model.
 */
using System;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public interface IChooseYourOwnFeatureSelectorItemView : IPresenterView
    {
        event Action<ChooseYourOwnFeatureItemModel> SelectionUpdated;
        void ChangeText(string newText);
        void MarkSelected(ChooseYourOwnFeatureItemModel model);
        void UpdateNewLabel(ChooseYourOwnFeatureItemModel model);
    }
}
