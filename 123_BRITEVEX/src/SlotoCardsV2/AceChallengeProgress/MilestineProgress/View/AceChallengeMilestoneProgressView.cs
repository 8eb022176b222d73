/*
 * Popup view loaded from a scene resource; it shows the current milestone image in a web image
 * node placed inside the background placeholder. The constructor uses _closeBtn and _bgPlaceholder
 * straight after the base constructor, so InitializeComponents has to have filled them by then.
 * The image node is created and added in the constructor and is removed and disposed in
 * OnDeinitialize, before the base cleanup. The CloseBtn methods forward named events to the close
 * button's state machine.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using ContentSystem.Scenes;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.View
{
	[SceneResource("AceMachine/AceChallenge/ProgressPopUp/sceneAceChallengeProgressPopUp@.object")]
	public class AceChallengeMilestoneProgressView : PopupV3<bool>, IAceChallengeMilestoneProgressView
	{
		/// <summary>
		/// These fields are filled by InitializeComponents from scene node ids.
		/// </summary>
		public ControlNode _aceChallengeProgressPopUp;
		public ControlNode _bgPlaceholder;
		public ButtonNode _closeBtn;

		private readonly IWebImageLoader _imageLoader;

		private WebImageNode _milestoneImageNode;

		public AceChallengeMilestoneProgressView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader imageLoader)
			: base(node, contentManager)
		{
			_imageLoader = imageLoader;
			HandleCloseButton(_closeBtn);

			ConfigureMilestoneImageNode();
		}

		protected override void OnDeinitialize()
		{
			RemoveMilestoneImageNode();
			base.OnDeinitialize();
		}

		public void SetMilestoneProgressUrl(string url)
		{
			// The presenter sets this before the popup is shown; the value is passed to the node
			// unchanged, including null.
			_milestoneImageNode.Url = url;
		}

		private void ConfigureMilestoneImageNode()
		{
			_milestoneImageNode = new WebImageNode(_sceneObject.Game, _imageLoader, true);
			_bgPlaceholder.AddChild(_milestoneImageNode);
		}

		private void RemoveMilestoneImageNode()
		{
			// The node is disposed at once, before base.OnDeinitialize runs.
			_bgPlaceholder.RemoveChild(_milestoneImageNode, ComponentRemoveMode.ImmediatelyDispose);
		}

		public void CloseBtn_NoSoundHover()
		{
			// Each handler posts one named event, and the name has to match an event in the
			// button's state machine.
			_closeBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			// The placeholder and the button are looked up under this root node, so the scene must
			// contain those ids inside "aceChallengeProgressPopUp".
			_aceChallengeProgressPopUp = _sceneObject.FindById<ControlNode>("aceChallengeProgressPopUp");
			_bgPlaceholder = _aceChallengeProgressPopUp.FindById<ControlNode>("bgPlaceholder");
			_closeBtn = _aceChallengeProgressPopUp.FindById<ButtonNode>("closeBtn");
			base.InitializeComponents();
		}
	}
}
