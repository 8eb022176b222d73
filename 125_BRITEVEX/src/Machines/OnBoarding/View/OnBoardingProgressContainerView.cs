/*
 * Scene-backed view for the onboarding progress panel that implements ILeftSidePanel so the
 * sidebar can host it. Its width is the bounding width of the tutorial panels container, which is
 * found by id when components initialize. The controller drives width and deactivation through
 * ChangeWidth and Deactivate, and these only raise the matching events.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.LeftSideBar;
namespace BRITEVEX.Machines.OnBoarding.View
{
    [SceneResource("Onboarding/PanelContainer/sceneOnboardingProgresContainer.object", ScreenConstructor.Landscape)]
    public class OnBoardingProgressContainerView : UIControlV3, ILeftSidePanel
    {
#pragma warning disable CS0649
        public ControlNode _tutorialPanelsViewContainer;
#pragma warning restore CS0649

        public AbstractNode Content => this;
        public float Offset => _tutorialPanelsViewContainer.BoundingRect.Width;
        public LeftPanelType PanelType => LeftPanelType.OnBoarding;
        public PanelShowingMode ShowingMode { get; set; }
        public bool IsMinimized => false;
        /// <summary>
        /// Every event starts with an empty handler, so raising it with no subscribers does not
        /// throw a NullReferenceException.
        /// </summary>
        public event Action<float> WidthChanged = _ => { };
        public event Action<LeftPanelType> TabClicked = _ => { };
        public event Action Activated = () => { };
        public event Action Deactivated = () => { };

        public event Func<ShowMeModel, Task> ShowMeRequested = _ => Task.CompletedTask;


        public OnBoardingProgressContainerView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void Deactivate()
        {
            Deactivated();
        }

        public void ChangeWidth(float newWidth)
        {
            WidthChanged(newWidth);
        }

        public void ShowPanel()
        {
            Hidden = false;
            _tutorialPanelsViewContainer.Hidden = false;
        }

        public void HidePanel()
        {
            Hidden = true;
            _tutorialPanelsViewContainer.Hidden = true;
        }

        public void ShowButton(LeftPanelType panelType)
        {
        }

        public void HideButton(LeftPanelType panelType)
        {
        }

        protected override void InitializeComponents()
        {
            // The container is looked up before base initialization runs. Offset depends on this
            // lookup, so it must not be read before components are initialized.
            _tutorialPanelsViewContainer = _sceneObject.FindById<ControlNode>("TutorialPanelsViewContainer");
            base.InitializeComponents();
        }
    }
}
