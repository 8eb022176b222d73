/*
 * Sets a selector tile's title, selected look and "new" label whenever its view raises
 * SelectionUpdated.
 */
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public class ChooseYourOwnFeatureSelectorItemPresenter 
        : PresenterBase<IChooseYourOwnFeatureSelectorItemView>
    {
        private const string ModeTitleTemplate = "featureMode";

        
        public ChooseYourOwnFeatureSelectorItemPresenter(PresenterParameters parameters) : base(parameters)
        {
            // The handler is removed in OnViewDispose, so the view does not keep calling a
            // disposed presenter.
            View.SelectionUpdated += OnSelectionUpdated;
        }

        public void OnSelectionUpdated(ChooseYourOwnFeatureItemModel model)
        {
            // The title id must match a state name on the view's title node.
            View.ChangeText(GetTitleId(model.Id, model.IsSelected));
            View.MarkSelected(model);
            View.UpdateNewLabel(model);
        }

        protected override void OnViewDispose()
        {
            View.SelectionUpdated -= OnSelectionUpdated;
            base.OnViewDispose();
        }

        /// <summary>
        /// Builds the title state name, e.g. mode 2 gives "featureMode2" when not selected and
        /// "featureMode2s" when selected.
        /// </summary>
        private string GetTitleId(int modeId, bool isSelected)
        {
            var selected = isSelected ? "s" : string.Empty;
            return ModeTitleTemplate + modeId + selected;
        }
    }
}
