/*
 * Controls the inner-circle button scene by posting named events to the state machine of its
 * PRASButton node. The constructor hides the button immediately, which relies on
 * InitializeComponents having found the node before the constructor body runs. SetActive(true)
 * posts the show event, and SetActive(false) posts the final animation event rather than the hide
 * event.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Ext;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View
{
    [SceneResource("PRAS/Button/PopupsCardReceiving/scenePRASButtonPopup@.object")]
    public class InnerCircleIndication : UIControlV3
    {
        public ControlNode _pRASButton;

        public InnerCircleIndication(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            PRASButton_HideButton();
        }

        public void SetActive(bool active)
        {
            if (active)
            {
                PRASButton_ShowButton();
            }
            else
            {
                PRASButton_ShowButtonAnimFinal();
            }
        }

        public void PRASButton_HideButton()
        {
            _pRASButton.PostStateMachineEvent("hideButton");
        }

        public void PRASButton_ShowButton()
        {
            _pRASButton.PostStateMachineEvent("showButton");
        }

        public void PRASButton_ShowButtonStatic()
        {
            _pRASButton.PostStateMachineEvent("showButtonStatic");
        }

        public void PRASButton_ShowButtonAnim()
        {
            _pRASButton.PostStateMachineEvent("showButtonAnim");
        }

        public void PRASButton_ShowButtonAnimFinal()
        {
            _pRASButton.PostStateMachineEvent("showButtonAnimFinal");
        }

        protected override void InitializeComponents()
        {
            _pRASButton = _sceneObject.FindById<ControlNode>("PRASButton");
            base.InitializeComponents();
        }
    }
}
