/*
 * Shows a failure popup whose single button plays the scene's hide transition and then closes the
 * popup through the base back handling.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature
{
    [MachinesSceneResource("slot/popups/giftsSection/scene@.object")]
    public class SocialLiftBonusOopsPopup : PopupV3<Monosyne.Unit>
    {
        private readonly ButtonNode _backButton;

        public SocialLiftBonusOopsPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _backButton = _sceneObject.FindById<ButtonNode>("btn_start");
            _backButton.Clicked += OnStartButton;
        }

        public override async void OnShow()
        {
            await _sceneObject.PostStateMachineEventAsync("show", default);
        }

        /// <summary>
        /// Detaching before the awaited hide means a second tap during the animation can't start
        /// the close again.
        /// </summary>
        private async void OnStartButton()
        {
            _backButton.Clicked -= OnStartButton;
            await _sceneObject.PostStateMachineEventAsync("hide", default);
            OnBackButton();
        }
    }
}
