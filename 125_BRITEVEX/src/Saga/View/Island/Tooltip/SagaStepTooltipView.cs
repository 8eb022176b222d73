/*
 * View for the saga step tooltip. A presenter places it with SetPosition, chooses its placement
 * with ChangeState and picks its content variant with the As... methods. Each of these posts an
 * event to the state machine on the tooltipPosition or tooltipContainer node. The gate,
 * gate-reached and exit groups each show a points star, which is either a built-in sprite or a
 * custom image from a stream; SetDynamicVisibility keeps one of each pair visible. Streams passed
 * to CustomizePointsIndication are kept and disposed with the view.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using System.IO;
using Monosyne.Components;
using SF.Common.View.Customization;

namespace BRITEVEX.Saga.View.Island.Tooltip
{
    [SceneResource(@"Saga/Island/sceneTooltip.object", ScreenConstructor.ENGINE, 1L)]
    public class SagaStepTooltipView : SagaViewBase, ISagaStepTooltipView, IPresenterView
    {
        /// <summary>
        /// Holds the streams received through CustomizePointsIndication so that Dispose can release
        /// them all.
        /// </summary>
        private readonly List<Stream> _pointsIndications = new List<Stream>();
        public ControlNode _tooltipPosition;

        public ControlNode _tooltipContainer;

        public LinearLayoutGroupNode _gate;

        public BitmapTextNode _txtToOpenItReach;

        public MultilineBitmapTextNode _txtTooltipExit;

        public BitmapTextNode _txtToOpenIt;

        public LinearLayoutGroupNode _gateReach;

        public LinearLayoutGroupNode _exit;

        public MultilineBitmapTextNode _txtTooltipArrow;

        public MultilineBitmapTextNode _txtTooltipJackDown;

        public MultilineBitmapTextNode _txtTooltipNavigation;

        public MultilineBitmapTextNode _txtTooltipJackUp;

        public ContainerNode _rewardContainer;

        public ContainerNode _starHolderTooltip;

        public SpriteNode _starTooltipStatic;

        public BitmapTextNode _txtCollect;

        public ContainerNode _starHolderTooltipReach;

        public SpriteNode _starTooltipStaticReach;

        public BitmapTextNode _txtYouHaveEnough;

        public ContainerNode _starHolderTooltipExit;

        public SpriteNode _starTooltipStaticExit;

        public BitmapTextNode _txtCollectExit;

        public SagaStepTooltipView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // Starts with the static star sprites shown and the custom-image holders hidden. This
            // needs the star fields to be found already when the constructor body runs.
            SetDynamicVisibility(false);
        }

        public Rectangle Bounds => _sceneObject.BoundingRect;

        /// <summary>
        /// The presenter joins these four strings, vertical part first, into tooltipPosition event
        /// names. For example, "bottom" + "Right" gives "bottomRight", the same event that
        /// TooltipPosition_BottomRight posts. The capital R and L are what make the joined names
        /// match.
        /// </summary>
        public string BottomState => "bottom";

        public string TopState => "top";

        public string RightState => "Right";

        public string LeftState => "Left";

        public ContainerNode RewardsContainer => _rewardContainer;

        public void Show()
        {
            Hidden = false;
        }

        public void Hide()
        {
            Hidden = true;
        }

        /// <summary>
        /// The gate group holds txtCollect, which SetPointsLeft fills. The gateReach group has its
        /// own text and star for the case where the maximum is reached.
        /// </summary>
        public void AsGateTooltip(bool maximumReached)
        {
            if (maximumReached)
            {
                TooltipContainer_TooltipGateReach();
                return;
            }
            
            TooltipContainer_TooltipGate();
        }

        public void AsRewardsTooltip()
        {
            TooltipContainer_TooltipPrize();
        }

        public void AsExitTooltip()
        {
            TooltipContainer_TooltipExit();
        }

        public void AsNextIslandTooltip()
        {
            TooltipContainer_TooltipNavigation();
        }

        public void AsLastIslandTooltip()
        {
            TooltipContainer_TooltipArrow();
        }

        public void AsJackpotStepTooltip()
        {
            TooltipContainer_TooltipJackpot();
        }

        /// <summary>
        /// Moves the whole scene object to the step position the presenter received.
        /// </summary>
        public void SetPosition(float x, float y)
        {
            _sceneObject.TransformModel.Position = new Vector2D(x, y);
        }

        /// <summary>
        /// Posts any string as a tooltipPosition event. The presenter passes the joined state, such
        /// as "topLeft".
        /// </summary>
        public void ChangeState(string state)
        {
            _tooltipPosition.PostStateMachineEvent(state);
        }

        /// <summary>
        /// Only the gate group's text is updated; the exit and gate-reached texts are not touched
        /// here.
        /// </summary>
        public void SetPointsLeft([NotNull] string pointsAmount)
        {
            _txtCollect.TextRenderer.Text = pointsAmount;
        }

        /// <summary>
        /// One stream feeds all three star holders, so every variant shows the same custom image.
        /// ComponentRemoveMode.Dispose is passed with each add, and the stream itself is kept in
        /// _pointsIndications to be disposed with the view.
        /// </summary>
        public void CustomizePointsIndication(Stream stream)
        {
            SetDynamicVisibility(true);
            stream.AddCustomImage(_starHolderTooltip, ComponentRemoveMode.Dispose);
            stream.AddCustomImage(_starHolderTooltipExit, ComponentRemoveMode.Dispose);
            stream.AddCustomImage(_starHolderTooltipReach, ComponentRemoveMode.Dispose);

            _pointsIndications.Add(stream);
        }

        /// <summary>
        /// Each star holder and its static sprite get opposite visibility. Passing true shows the
        /// three holders and hides the three sprites; passing false does the reverse.
        /// </summary>
        private void SetDynamicVisibility(bool isDynamic)
        {
            _starHolderTooltip.Hidden = !isDynamic;
            _starHolderTooltipExit.Hidden = !isDynamic;
            _starHolderTooltipReach.Hidden = !isDynamic;
            _starTooltipStatic.Hidden = isDynamic;
            _starTooltipStaticExit.Hidden = isDynamic;
            _starTooltipStaticReach.Hidden = isDynamic;
        }

        /// <summary>
        /// The streams are disposed only on explicit disposal, before the base view is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _pointsIndications.DisposeAll();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// These four methods post the same event names that the presenter builds from the state
        /// strings.
        /// </summary>
        public void TooltipPosition_BottomRight()
        {
            _tooltipPosition.PostStateMachineEvent("bottomRight");
        }

        public void TooltipPosition_BottomLeft()
        {
            _tooltipPosition.PostStateMachineEvent("bottomLeft");
        }

        public void TooltipPosition_TopRight()
        {
            _tooltipPosition.PostStateMachineEvent("topRight");
        }

        public void TooltipPosition_TopLeft()
        {
            _tooltipPosition.PostStateMachineEvent("topLeft");
        }

        public void TooltipContainer_TooltipGate()
        {
            _tooltipContainer.PostStateMachineEvent("tooltipGate");
        }

        public void TooltipContainer_TooltipGateReach()
        {
            _tooltipContainer.PostStateMachineEvent("tooltipGateReach");
        }

        public void TooltipContainer_TooltipPrize()
        {
            _tooltipContainer.PostStateMachineEvent("tooltipPrize");
        }

        public void TooltipContainer_TooltipExit()
        {
            _tooltipContainer.PostStateMachineEvent("tooltipExit");
        }

        public void TooltipContainer_TooltipArrow()
        {
            _tooltipContainer.PostStateMachineEvent("tooltipArrow");
        }

        public void TooltipContainer_TooltipJackpot()
        {
            _tooltipContainer.PostStateMachineEvent("tooltipJackpot");
        }

        public void TooltipContainer_TooltipNavigation()
        {
            _tooltipContainer.PostStateMachineEvent("tooltipNavigation");
        }

        /// <summary>
        /// Lookups go from parent to child. First tooltipPosition, then tooltipContainer and the
        /// texts, groups and rewardContainer inside it, then the stars and texts inside the gate,
        /// gateReach and exit groups. A parent must be found before its children are looked up.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tooltipPosition = _sceneObject.FindById<ControlNode>("tooltipPosition");
            _tooltipContainer = _tooltipPosition.FindById<ControlNode>("tooltipContainer");
            _gate = _tooltipContainer.FindById<LinearLayoutGroupNode>("gate");
            _txtToOpenItReach = _tooltipContainer.FindById<BitmapTextNode>("txtToOpenItReach");
            _txtTooltipExit = _tooltipContainer.FindById<MultilineBitmapTextNode>("txtTooltipExit");
            _txtToOpenIt = _tooltipContainer.FindById<BitmapTextNode>("txtToOpenIt");
            _gateReach = _tooltipContainer.FindById<LinearLayoutGroupNode>("gateReach");
            _exit = _tooltipContainer.FindById<LinearLayoutGroupNode>("exit");
            _txtTooltipArrow = _tooltipContainer.FindById<MultilineBitmapTextNode>("txtTooltipArrow");
            _txtTooltipJackDown = _tooltipContainer.FindById<MultilineBitmapTextNode>("txtTooltipJackDown");
            _txtTooltipNavigation = _tooltipContainer.FindById<MultilineBitmapTextNode>("txtTooltipNavigation");
            _txtTooltipJackUp = _tooltipContainer.FindById<MultilineBitmapTextNode>("txtTooltipJackUp");
            _rewardContainer = _tooltipContainer.FindById<ContainerNode>("rewardContainer");
            _starHolderTooltip = _gate.FindById<ContainerNode>("starHolderTooltip");
            _starTooltipStatic = _gate.FindById<SpriteNode>("starTooltipStatic");
            _txtCollect = _gate.FindById<BitmapTextNode>("txtCollect");
            _starHolderTooltipReach = _gateReach.FindById<ContainerNode>("starHolderTooltipReach");
            _starTooltipStaticReach = _gateReach.FindById<SpriteNode>("starTooltipStaticReach");
            _txtYouHaveEnough = _gateReach.FindById<BitmapTextNode>("txtYouHaveEnough");
            _starHolderTooltipExit = _exit.FindById<ContainerNode>("starHolderTooltipExit");
            _starTooltipStaticExit = _exit.FindById<SpriteNode>("starTooltipStaticExit");
            _txtCollectExit = _exit.FindById<BitmapTextNode>("txtCollectExit");
            base.InitializeComponents();
        }
    }
}
