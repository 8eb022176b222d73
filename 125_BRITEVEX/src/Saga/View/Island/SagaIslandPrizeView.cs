/*
 * Represents a prize step on the island map. Two inputs lead to the same step click carrying
 * _stepId: the open button's Clicked event and an up touch on the prize widget.
 * CustomizeGraphicAssets hands the static and dynamic prize nodes to the stream's
 * HandleCustomImage. InitializeComponents binds all nodes by scene id before the base
 * initialization runs.
 */
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.Saga.View.Interface.Step;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Events;

namespace BRITEVEX.Saga.View.Island
{
	[MultiSceneResource(SceneVersion.V3,
		"Saga/Island/scenePrize.object",
		"Saga/Island/scenePrizePivot.object")]
	[SceneResource("Saga/Island/scenePrize.object", ScreenConstructor.Modal)]
	public class SagaIslandPrizeView : SagaIslandStepViewBase
	{

		public ControlNode _staticPrize;

		public ControlNode _dynamicPrize;

		public ButtonNode _btnOpen;

		public WidgetNode _btnPrize;

		public BitmapTextNode _txtPrizeBtn;

		public SagaIslandPrizeView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			_btnOpen.Clicked += OnPrizeBtnClicked;
			// Only the up phase of a touch on the prize widget counts as a click, so a press alone
			// does not report the step.
			_btnPrize.TouchEvent += delegate(WidgetNode obj, AbstractTouchEvent e)
			{
				e.FilterEvent<UpEvent>(OnPrizeBtnClicked);
			};
		}

		public override AbstractNode[] ClickableObjects
		{
			get { return new AbstractNode[]{_btnOpen, _btnPrize}; }
		}

		private void OnPrizeBtnClicked()
		{
			StepClicked(_stepId);
		}

		public void SetOpenButtonVisibility(bool isVisible)
		{
			_btnOpen.Hidden = !isVisible;
		}

		public override void CustomizeGraphicAssets(Stream stream)
		{
			stream.HandleCustomImage(_staticPrize, _dynamicPrize);
		}

		public void BtnOpen_Up()
		{
			_btnOpen.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			_staticPrize = _sceneObject.FindById<ControlNode>("staticPrize");
			_dynamicPrize = _sceneObject.FindById<ControlNode>("dynamicPrize");
			_btnOpen = _sceneObject.FindById<ButtonNode>("btnOpen");
			_btnPrize = _sceneObject.FindById<WidgetNode>("btnPrize");
			// The text node is looked up under the open button, so _btnOpen must be assigned
			// first.
			_txtPrizeBtn = _btnOpen.FindById<BitmapTextNode>("txtPrizeBtn");
			base.InitializeComponents();
		}
	}
}
