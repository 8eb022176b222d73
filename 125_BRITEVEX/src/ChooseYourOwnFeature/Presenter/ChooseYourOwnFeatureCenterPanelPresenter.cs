/*
 * Updates the centre panel for the selected tile: UpdateBackgroundImage builds an image key from
 * the tile id, and UpdateDescription hides the previous tile's description before showing the new
 * one.
 */
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public class ChooseYourOwnFeatureCenterPanelPresenter : PresenterBase<IChooseYourOwnFeatureCenterPanelView>
    {
        private const string IslandTemplate = "island";
        /// <summary>
        /// Id of the description now shown, with -1 meaning none, so the first call has nothing to
        /// hide.
        /// </summary>
        private int _lastSelectedId = -1;
        
        public ChooseYourOwnFeatureCenterPanelPresenter(PresenterParameters parameters) : base(parameters) { }

        public void UpdateBackgroundImage(ChooseYourOwnFeatureItemModel model)
        {
            var id = model.Id;
            // The coming-soon tile uses the default background id, and all other ids give keys
            // such as "island3".
            if (model.Id == ChooseYourOwnFeatureConstants.ComingSoonTileId)
            {
                id = ChooseYourOwnFeatureConstants.DefaultBackgroundId;
            }
            View.ChangePanelDetailsBackground($"{IslandTemplate}{id}");
        }

        public void UpdateDescription(ChooseYourOwnFeatureItemModel model)
        {
            // Selecting the same tile again hides and then reshows its own description.
            if (_lastSelectedId != -1)
            {
                View.HidePreviousDescription(_lastSelectedId);
            }
            View.ChangeDescription(model.Id);
            _lastSelectedId = model.Id;
        }
    }
}
