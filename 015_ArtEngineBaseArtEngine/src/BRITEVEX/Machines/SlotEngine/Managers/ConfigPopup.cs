/*
 * Popup whose back-button handling can be turned off: with ignoreEsc set to true at construction,
 * OnBackButton returns early and the base back-button handling never runs.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;

namespace BRITEVEX.Machines.SlotEngine.Managers {
    public class ConfigPopup : PopupV3<SharingPopupResult> {
        private readonly bool _ignoreEsc;

        public ConfigPopup(ContainerNode rootNode, IHierarchicContentManager contentManager, bool ignoreEsc = false)
            : base(rootNode, contentManager) {
            _ignoreEsc = ignoreEsc;
        }

        protected override void OnBackButton() {
            if (_ignoreEsc) {
                return;
            }

            base.OnBackButton();
        }
    }
}
