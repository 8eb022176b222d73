/*
 * Shows a popup with one total win amount and closes it with a Yes result when the collect button
 * is clicked, or with a No result on the back button. The constructor finds the text and button
 * nodes in the loaded scene. WithData fills in the amount, and OnShow starts the scene's show
 * state. Both close paths detach the click handler before closing.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.Machines.UI;
using BRITEVEX.UserBonuses.API.Extension;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature
{
    [MachinesSceneResource("slot/popups/prizeNotification/scene@.object", SceneVersion.V1)]
    public class RemainingBonusPrizePopup : PopupV3<YesNoPopupResult>
    {
        private readonly BitmapTextNode _totalWinTxt;
        private readonly ButtonNode _collectButton;

        public RemainingBonusPrizePopup(
            ContainerNode node,
            IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _totalWinTxt = _sceneObject.FindById<BitmapTextNode>("txt_totalWin");
            _collectButton = _sceneObject.FindById<ButtonNode>("btn_start");
            
            // Detached again in both close paths, so clicks after closing no longer reach DoClose.
            _collectButton.Clicked += OnCollectButton;
        }

        public RemainingBonusPrizePopup WithData(double totalWin)
        {
            _totalWinTxt.ChangeText(totalWin);
            return this;
        }

        private void OnCollectButton()
        {
            _collectButton.Clicked -= OnCollectButton;
            DoClose(YesNoPopupResult.Yes);
        }

        /// <summary>
        /// async void, so the caller does not wait for the show event to finish.
        /// </summary>
        public override async void OnShow()
        {
            await _sceneObject.PostStateMachineEventAsync("show");
        }

        protected override void OnBackButton()
        {
            _collectButton.Clicked -= OnCollectButton;
            DoClose(YesNoPopupResult.No);
        }
    }
}
