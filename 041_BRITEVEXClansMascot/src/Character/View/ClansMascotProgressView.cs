/*
 * Drives the mascot progress strip: a progress bar, labels for earned and goal points, an item
 * icon slot inside a clickable button, and a tutorial arrow. Callers push values in through the
 * update methods and receive button clicks through ProgressBtnClicked, which forwards the button's
 * Clicked event. InitializeComponents resolves the nodes as a chain: the icon slot is found inside
 * the button, and both labels are found inside the layout group.
 */
using ContentSystem.Scenes;
using Lang;
using SF.Common.Bootstrap;
using SF.Common.Localization.Interaction;
using BRITEVEX.Viper.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.View.Controllers;
using BRITEVEX.ClansMascot.UserInterface.Components;
using System;

namespace BRITEVEX.ClansMascot.Character.View
{
    [SceneResource(path: "ClansMascot/Main/sceneMascotProgress.object", screenConstructor: ScreenConstructor.NESTED, SceneVersion.V1)]
    public class ClansMascotProgressView : UIControlV3, IClansMascotProgressView
    {
        public ControlNode _progressContainer;

        public ProgressBarNode _mascotProgress;

        public ButtonNode _someMascotProgressBtn;

        public LinearLayoutGroupNode _layoutGroup;

        public ControlNode _tutorialArrow;

        public ContainerNode _basicThingContainer;

        public BitmapTextNode _goalMascotProgressPointsTxt;

        public BitmapTextNode _earnedMascotProgressPointsTxt;

        /// <summary>
        /// Starts with an empty delegate, so raising the event never needs a null check, even when
        /// nobody has subscribed.
        /// </summary>
        public event Action ProgressBtnClicked = () => { };

        public ClansMascotProgressView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Runs after InitializeComponents has set _someMascotProgressBtn. The lambda reads
            // ProgressBtnClicked at click time, so handlers added after construction are still
            // called.
            _someMascotProgressBtn.Clicked += () => ProgressBtnClicked();
        }

        public AbstractNode GetView => this;

        public void UpdateMascotProgressBar(float progress)
        {
            // The value goes straight to the bar's numeric component with no clamping or scaling
            // here, so the caller must pass a value in whatever range the bar expects.
            _mascotProgress.Numeric.Value = progress;
        }

        public void UpdateProgressCurrentText(string currentTxt)
        {
            _earnedMascotProgressPointsTxt.TextLineRenderer.Text = currentTxt;
        }

        public void AddItemIcon(AbstractNode iconView)
        {
            // Clears every existing child first, so each call leaves only the new icon in the slot
            // instead of stacking icons.
            _basicThingContainer.RemoveAllChildren(ComponentRemoveMode.RECURSIVELY);
            _basicThingContainer.AddChild(iconView);
        }

        public void UpdateProgressTargetText(string targetTxt)
        {
            _goalMascotProgressPointsTxt.TextLineRenderer.Text = targetTxt;
        }

        public void ShowCompleted()
        {
            // Hides the whole view rather than posting the completed event to the progress
            // container.
            Hidden = true;
        }

        public void ShowArrow()
        {
            TutorialArrow_ShowArrow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        public void ProgressContainer_Progress()
        {
            _progressContainer.PostStateMachineEvent("progress");
        }

        public void ProgressContainer_Completed()
        {
            _progressContainer.PostStateMachineEvent("completed");
        }

        public void SomeMascotProgressBtn_Up()
        {
            _someMascotProgressBtn.PostStateMachineEvent("up");
        }

        public void TutorialArrow_HideArrow()
        {
            _tutorialArrow.PostStateMachineEvent("hideArrow");
        }

        public void TutorialArrow_ShowArrow()
        {
            _tutorialArrow.PostStateMachineEvent("showArrow");
        }


        protected override void InitializeComponents()
        {
            _progressContainer = _sceneObject.FindById<ControlNode>("progressContainer");
            _mascotProgress = _progressContainer.FindById<ProgressBarNode>("mascotProgress");
            _someMascotProgressBtn = _progressContainer.FindById<ButtonNode>("someMascotProgressBtn");
            _layoutGroup = _progressContainer.FindById<LinearLayoutGroupNode>("layoutGroup");
            _tutorialArrow = _progressContainer.FindById<ControlNode>("tutorialArrow");
            // Searched under the button rather than the container, so this must follow the button
            // lookup; the two text lookups below likewise need _layoutGroup set first.
            _basicThingContainer = _someMascotProgressBtn.FindById<ContainerNode>("basicThingContainer");
            _goalMascotProgressPointsTxt = _layoutGroup.FindById<BitmapTextNode>("goalMascotProgressPointsTxt");
            _earnedMascotProgressPointsTxt = _layoutGroup.FindById<BitmapTextNode>("earnedMascotProgressPointsTxt");
            base.InitializeComponents();
        }
    }
}
