/*
 * Scene-node half of ExtraBenefitsBoxView. It finds the named nodes in the loaded scene and wraps
 * each named state-machine event in a one-line method. Lookups go parent first: each node is
 * searched under one found earlier, so the order of the assignments matters. The show and hide
 * event names here match the ones in the view's ShowStates and HideStates tables.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.ExtraBenefitsBox.View.Elements;

namespace BRITEVEX.ExtraBenefitsBox.View
{
    public partial class ExtraBenefitsBoxView 
    {
		public ControlNode _benefitsBox ;
		public ControlNode _indicationContainerSmall ;
		public ButtonNode _btnMore ;
		public RasterizerNode _indicationContainerBigAnim ;
		public ButtonNode _btnClose ;
		public ContainerNode _scrollBarContainer ;
		public ContainerNode _box2 ;
		public ContainerNode _box1 ;
		public ContainerNode _box0 ;
		public ContainerNode _box3 ;
		public ContainerNode _moreBtnTxt_loc ;
		public ContainerNode _indicationContainerBig ;
		public BitmapTextNode _moreBtnTxt ;
		
		protected override void InitializeComponents()
		{
			// BenefitsBox is the root for most of the lookups below. If its id is missing from the
			// scene, those lookups fail too.
			_benefitsBox = _sceneObject.FindById<ControlNode>("BenefitsBox");
			_indicationContainerSmall = _benefitsBox.FindById<ControlNode>("IndicationContainerSmall");
			_btnMore = _benefitsBox.FindById<ButtonNode>("BtnMore");
			_indicationContainerBigAnim = _benefitsBox.FindById<RasterizerNode>("IndicationContainerBigAnim");
			_btnClose = _benefitsBox.FindById<ButtonNode>("BtnClose");
			_scrollBarContainer = _benefitsBox.FindById<ContainerNode>("ScrollBarContainer");
			// Box0 to Box3 are the key-benefit slots that GetKeyBenefitsContainers hands out.
			_box2 = _indicationContainerSmall.FindById<ContainerNode>("Box2");
			_box1 = _indicationContainerSmall.FindById<ContainerNode>("Box1");
			_box0 = _indicationContainerSmall.FindById<ContainerNode>("Box0");
			_box3 = _indicationContainerSmall.FindById<ContainerNode>("Box3");
			_moreBtnTxt_loc = _btnMore.FindById<ContainerNode>("MoreBtnTxt_loc");
			// This node inside the animated rasterizer is exposed as BenefitsContainer, and
			// SetTableNode adds the scrolling table to it.
			_indicationContainerBig = _indicationContainerBigAnim.FindById<ContainerNode>("IndicationContainerBig");
			_moreBtnTxt = _moreBtnTxt_loc.FindById<BitmapTextNode>("MoreBtnTxt");
			
			base.InitializeComponents();
		}
		
		public void BenefitsBox_ShowStatic()
		{
			_benefitsBox.PostStateMachineEvent("ShowStatic");
		}
		
		/// <summary>
		/// The main view posts these same event names on _sceneObject, awaiting them, rather than
		/// going through these helpers.
		/// </summary>
		public void BenefitsBox_ShowFourItems()
		{
			_benefitsBox.PostStateMachineEvent("ShowFourItems");
		}
		
		public void BenefitsBox_HideFourItems()
		{
			_benefitsBox.PostStateMachineEvent("HideFourItems");
		}
		
		public void BenefitsBox_ShowFiveItems()
		{
			_benefitsBox.PostStateMachineEvent("ShowFiveItems");
		}
		
		public void BenefitsBox_HideFiveItems()
		{
			_benefitsBox.PostStateMachineEvent("HideFiveItems");
		}
		
		public void BenefitsBox_ShowSixItems()
		{
			_benefitsBox.PostStateMachineEvent("ShowSixItems");
		}
		
		public void BenefitsBox_HideSixItems()
		{
			_benefitsBox.PostStateMachineEvent("HideSixItems");
		}
		
		public void BenefitsBox_ShowAnimation()
		{
			_benefitsBox.PostStateMachineEvent("ShowAnimation");
		}
		
		/// <summary>
		/// SetKeyBenefitsState calls these indicator states for one to three key benefits.
		/// </summary>
		public void IndicationContainerSmall_TwoBenefits()
		{
			_indicationContainerSmall.PostStateMachineEvent("TwoBenefits");
		}
		
		public void IndicationContainerSmall_OneBenefit()
		{
			_indicationContainerSmall.PostStateMachineEvent("OneBenefit");
		}
		
		public void IndicationContainerSmall_ThreeBenefits()
		{
			_indicationContainerSmall.PostStateMachineEvent("ThreeBenefits");
		}
		
		/// <summary>
		/// Button events use lower-case names, unlike the box and indicator events.
		/// </summary>
		public void BtnMore_NoSoundHover()
		{
			_btnMore.PostStateMachineEvent("noSoundHover");
		}
		
		public void BtnMore_YesSoundHover()
		{
			_btnMore.PostStateMachineEvent("yesSoundHover");
		}
		
		public void BtnMore_Up()
		{
			_btnMore.PostStateMachineEvent("up");
		}
		
		public void BtnClose_NoSoundHover()
		{
			_btnClose.PostStateMachineEvent("noSoundHover");
		}
		
		public void BtnClose_YesSoundHover()
		{
			_btnClose.PostStateMachineEvent("yesSoundHover");
		}
		
		public void BtnClose_Up()
		{
			_btnClose.PostStateMachineEvent("up");
		}
		
    }
}
