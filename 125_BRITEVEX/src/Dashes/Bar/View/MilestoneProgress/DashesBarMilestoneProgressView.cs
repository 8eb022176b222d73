/*
 * Binds the dash-point progress scene to the view interface the presenter calls. Each public
 * action either sets a node value directly or posts a named event to a node's state machine.
 * Showing, hiding and the animated hide all post to the containerDashPoint node, and the lock
 * posts to lockStatus. InitializeComponents looks up the node fields once, and every other method
 * then uses them.
 */
using System;
using System.IO;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Ext;
using BRITEVEX.Dashes.Common.View;
using SF.Common.View.Customization;
using SF.Common.UI;
using ContentSystem.Scenes;


namespace BRITEVEX.Dashes.Bar.View.MilestoneProgress
{
    /// <summary>
    /// The ids looked up in InitializeComponents refer to nodes of this scene file.
    /// </summary>
    [SceneResource("Dashes/Arena/sceneDashPointProgress.object", ScreenConstructor.ContentManager, SceneVersion.V19)]
    public class DashesBarMilestoneProgressView :
        DashesViewBase,
        IDashesBarMilestoneProgressView
    {
        public ControlNode _containerDashPoint;
        public ProgressBarNode _progress;
        public BitmapTextNode _pointsProgressTxt;
        public ContainerNode _iconPlace;
        public ControlNode _lockStatus;
        public MultilineBitmapTextNode _dashPointLogoTxt;

        public DashesBarMilestoneProgressView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public void Hide()
        {
            ContainerDashPoint_DashPointsEmpty();
        }

        public void ShowLock()
        {
            LockStatus_ShowLock();
        }

        public void HideLock()
        {
            LockStatus_HideLock();
        }

        public void SetIcon(Stream stream)
        {
            // Places the image read from the stream inside the IconPlace container.
            stream.AddCustomImage(_iconPlace);
        }

        public void HideWithAnimation()
        {
            ContainerDashPoint_DashPointsAnimated();
        }

        public void Show()
        {
            ContainerDashPoint_DashPointsStatic();
        }

        public void SetProgressText(string progressText)
        {
            _pointsProgressTxt.TextRenderer.Text = progressText;
        }

        /// <summary>
        /// The bar's SetValues takes the range start first, so the arguments are reordered to from,
        /// current, to.
        /// </summary>
        public void SetProgress(long current, long from, long to)
        {
            _progress.Numeric.SetValues(from, current, to);
        }

        #region generated methods

        /// <summary>
        /// Show posts this event, and Hide and HideWithAnimation post the next two, all to the same
        /// container.
        /// </summary>
        public void ContainerDashPoint_DashPointsStatic()
        {
            _containerDashPoint.PostStateMachineEvent("dashPointsStatic");
        }
        public void ContainerDashPoint_DashPointsAnimated()
        {
            _containerDashPoint.PostStateMachineEvent("dashPointsAnimated");
        }
        public void ContainerDashPoint_DashPointsEmpty()
        {
            _containerDashPoint.PostStateMachineEvent("dashPointsEmpty");
        }

        public void LockStatus_ShowLock()
        {
            _lockStatus.PostStateMachineEvent("showLock");
        }
        public void LockStatus_HideLock()
        {
            _lockStatus.PostStateMachineEvent("hideLock");
        }

        #endregion

        #region InitializeComponents

        protected override void InitializeComponents()
        {
            // The remaining nodes are searched under containerDashPoint, so this lookup has to
            // come first.
            _containerDashPoint = _sceneObject.FindById<ControlNode>("containerDashPoint");
            _progress = _containerDashPoint.FindById<ProgressBarNode>("Progress");
            _pointsProgressTxt = _containerDashPoint.FindById<BitmapTextNode>("pointsProgressTxt");
            _iconPlace = _containerDashPoint.FindById<ContainerNode>("IconPlace");
            _lockStatus = _containerDashPoint.FindById<ControlNode>("lockStatus");
            _dashPointLogoTxt = _containerDashPoint.FindById<MultilineBitmapTextNode>("dashPointLogoTxt");

            // Base initialization runs only after every field here has been assigned.
            base.InitializeComponents();
        }

        #endregion
    }
}
