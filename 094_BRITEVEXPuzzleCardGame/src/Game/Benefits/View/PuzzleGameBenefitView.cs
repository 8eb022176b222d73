/*
 * Wraps one reward slot in a benefits row. The slot has an outer item whose state node plays
 * appear, show and hide, plus a holder for a skin-specific content view, a count label and a sound
 * trigger. InitializeSkin must be called before SetActive or SetData, because it creates the
 * content view both of them use. SetData writes the count into the label and passes the same data
 * to the content view, which picks its artwork. Activation shows the content, posts appear and
 * plays the sound; deactivation hides the content and posts hide.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Benefits.View
{
	[SceneResource("MiniGame/Slotocity/Benefits/Container/sceneBenefitItem.object", ScreenConstructor.UpperLevel, SceneVersion.V3)]
	[MultiSceneResource(SceneVersion.V3, "MiniGame/Slotocity/Benefits/Container/sceneBenefitItem.object")]
	public class PuzzleGameBenefitView : UIControlV3, IPuzzleGameBenefitView, ILayoutElementHolder
	{
		/// <summary>
		/// Created by InitializeSkin; null until then.
		/// </summary>
		private PuzzleGameBenefitContentView _content;
		private readonly IUIFactory _uiFactory;

		public PuzzleGameBenefitView( ContainerNode rootNode, IHierarchicContentManager contentManager, IUIFactory uiFactory ) : base( rootNode, contentManager )
		{
			_uiFactory = uiFactory;
		}

		public ILayoutElement LayoutElementInterface => _benefitsItem.LayoutElementInterface;
		
		public void SetActive( bool active )
		{
            // Content visibility is switched directly, while the outer item changes through its
            // state node.
            _content.Visible = active;
            
            if ( active )
			{
				BenefitsItemState_Appear();
				SoundItem_Play();
			}
			else
			{
				BenefitsItemState_Hide();
			}
		}

		public void SetCountActive( bool active )
		{
			_txt_BenefitIndication.Visible = active;
			
			if ( active )
			{
				BenefitIndication_ShowInd();
			}
			else
			{
				BenefitIndication_HideInd();
			}
		}

		/// <summary>
		/// Overwrites the count text that SetData wrote; the next SetData call writes Count again.
		/// </summary>
		public void SetIndicationValue(string value)
		{
			_txt_BenefitIndication.TextLineRenderer.Text = value;
		}

		public void SetData( PuzzleGameBenefitViewData viewData )
		{
			// A count of 5 is shown as "5"; the label is filled even while the indication is
			// hidden.
			_txt_BenefitIndication.TextLineRenderer.Text = viewData.Count.ToString();
			_content.SetData(viewData);
		}

		public void InitializeSkin( int gameSkinBenefitsIndex )
		{
			// Each call creates and parents a new content view and repoints _content to it.
			_content = _uiFactory.Create< PuzzleGameBenefitContentView >( true, gameSkinBenefitsIndex );
			_benefitHolder.AddChild( _content );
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

		public void BenefitIndication_HideInd()
		{
			_benefitIndication.PostStateMachineEvent("hideInd");
		}

		public void BenefitIndication_ShowInd()
		{
			_benefitIndication.PostStateMachineEvent("showInd");
		}

		public void SoundItem_Default()
		{
			_soundItem.PostStateMachineEvent("default");
		}

		public void SoundItem_Play()
		{
			_soundItem.PostStateMachineEvent("play");
		}

		public BoundsLayoutElementNode _benefitsItem;
		public ControlNode _benefitsItemState;
		public ContainerNode _benefitHolder;
		public ControlNode _benefitIndication;
		public ControlNode _soundItem;
		public BitmapTextNode _txt_BenefitIndication;

		protected override void InitializeComponents()
		{
			_benefitsItem = _sceneObject.FindById< BoundsLayoutElementNode >("BenefitsItem");
			_benefitsItemState = _benefitsItem.FindById< ControlNode >("BenefitsItemState");
			// The holder, indication and sound nodes all sit under the item state node, and the
			// text sits under the indication, so these lookups must stay in this order.
			_benefitHolder = _benefitsItemState.FindById< ContainerNode >("BenefitHolder");
			_benefitIndication = _benefitsItemState.FindById< ControlNode >("BenefitIndication");
			_soundItem = _benefitsItemState.FindById< ControlNode >("soundItem");
			_txt_BenefitIndication = _benefitIndication.FindById< BitmapTextNode >("txt_BenefitIndication");
			base.InitializeComponents();
		}
	}
}
