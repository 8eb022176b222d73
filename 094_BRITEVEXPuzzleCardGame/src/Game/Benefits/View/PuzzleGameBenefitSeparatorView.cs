/*
 * Provides a spacer item placed between benefit slots in a layout group, shown or hidden on
 * demand. SetActive(true) unhides the node and then posts "appear" to its state node.
 * SetActive(false) only hides it without posting any event, so a later activation posts "appear"
 * again.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.Game.Benefits.View
{
	[SceneResource("MiniGame/Slotocity/Benefits/Container/scenePlusItem.object", ScreenConstructor.UpperLevel, SceneVersion.V3)]
	public class PuzzleGameBenefitSeparatorView : UIControlV3, ILayoutElementHolder, IPuzzleGameBenefitSeparatorView
	{
		public PuzzleGameBenefitSeparatorView( ContainerNode rootNode, IHierarchicContentManager contentManager ) : base(rootNode, contentManager)
		{
		}
		
		/// <summary>
		/// Exposes the scene item's layout element so the owning layout group sizes and positions
		/// this spacer by that node.
		/// </summary>
		public ILayoutElement LayoutElementInterface => _benefitsItem.LayoutElementInterface;
		
		public void SetActive( bool active )
		{
			if ( active )
			{
				Activate();
			}
			else
			{
				Disable();
			}
		}

		private void Activate()
		{
			Hidden = false;
			BenefitsItemState_Appear();
		}

		private void Disable()
		{
			Hidden = true;
		}

		public void BenefitsItemState_Appear()
		{
			_benefitsItemState.PostStateMachineEvent("appear");
		}

		public void BenefitsItemState_Show()
		{
			_benefitsItemState.PostStateMachineEvent("show");
		}

		public void BenefitsItemState_Hide()
		{
			_benefitsItemState.PostStateMachineEvent("hide");
		}

		public BoundsLayoutElementNode _benefitsItem;
		public ControlNode _benefitsItemState;

		protected override void InitializeComponents()
		{
			// BenefitsItemState is searched for beneath BenefitsItem, so the item must be found
			// first.
			_benefitsItem = _sceneObject.FindById< BoundsLayoutElementNode >("BenefitsItem");
			_benefitsItemState = _benefitsItem.FindById< ControlNode >("BenefitsItemState");
			base.InitializeComponents();
		}
	}
}
