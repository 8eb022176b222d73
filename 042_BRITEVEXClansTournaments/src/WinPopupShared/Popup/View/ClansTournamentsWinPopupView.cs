/*
 * Win popup view for clans tournaments, built from a scene resource. InitializeComponents looks up
 * the scene nodes by id. The constructor then adds web image nodes for the clan logo and two
 * reward image slots, and wires the collect button to the public CollectButtonClicked event.
 * Setter methods write text and image URLs into those nodes. The remaining state methods each post
 * one named event to a node's state machine to switch podium, popup, button and animation states.
 * The popup ignores the back button, so it closes only through ClosePopup, which finishes it with
 * Unit.Nothing.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Viper.Extensions;
using XLog;
using Monosyne.Components;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Content;
using ContentSystem.Scenes;
using Monosyne.Ext;

namespace BRITEVEX.ClansTournaments.WinPopupShared.Popup.View
{
    /// <summary>
    /// Binds the view to its scene object and has it built with the overlay screen constructor on
    /// scene version 3.
    /// </summary>
    [SceneResource("ClansTournaments/WinnerPopup/sceneClansTournamentsWinnerPopup@.object", screenConstructor: ScreenConstructor.Overlay, SceneVersion.Version3)]
    public class ClansTournamentsWinPopupView : PopupV3<Unit>, IClansTournamentsWinPopupView
    {
        /// <summary>
        /// Starting with an empty delegate lets OnCollectButtonClicked invoke the event with no
        /// subscribers without a null check.
        /// </summary>
        public event Action CollectButtonClicked = () => { };
        
        private readonly WebImageNode _clanIconImageNode;
        private readonly WebImageNode _clanRewardCustomImageNode;
        private readonly WebImageNode _clanRewardDefaultImageNode;

        public ControlNode CoinsAnimationContainer => _containerAnimation;
         
        /// <summary>
        /// The holder containers used here are assigned in InitializeComponents, so they must
        /// already be set when this body runs. Each image node is created with its holder's Game
        /// and attached as that holder's child.
        /// </summary>
        public ClansTournamentsWinPopupView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader) : base(node, contentManager)
        {
            _clanIconImageNode = new WebImageNode(_clanIconHolder.Game, webImageLoader, true);
            _clanIconHolder.AddChild(_clanIconImageNode);
            
            _clanRewardCustomImageNode = new WebImageNode(_dynamicRewardHolder.Game, webImageLoader, true);
            _dynamicRewardHolder.AddChild(_clanRewardCustomImageNode);
            
            _clanRewardDefaultImageNode = new WebImageNode(_extraRewardIconInReward.Game, webImageLoader, true);
            _extraRewardIconInReward.AddChild(_clanRewardDefaultImageNode);

            // Button clicks are forwarded to CollectButtonClicked. The matching unsubscribe is in
            // Dispose.
            _collectBtn.Clicked += OnCollectButtonClicked;
        }

        public void SetCoinsAmount(string coinsAmount)
        {
            _coinsRewardTxt.TextLineRenderer.Text = coinsAmount;
        }
        
        public void SetClanName(string clanName)
        {
            _clanNameTxt.TextLineRenderer.Text = clanName;
        }

        public void ShowStateForWinners()
        {
            // The shown description takes its text from a separate scene node holding the winner
            // subtitle. The text therefore comes from the scene resource, not from code.
            _descriptionTxt.TextLineRenderer.Text = _descriptionTxt_clansTournamentsWinSubTitleForWinner.GetVisualText();
            PopupStates_ShowBigWin();
        }

        public void ShowStateForOthers()
        {
            // Same as the winners state, but it copies the subtitle for other places and posts the
            // other-win popup state.
            _descriptionTxt.TextLineRenderer.Text = _descriptionTxt_clansTournamentsWinSubTitleForOther.GetVisualText();
            PopupStates_ShowOtherWin();
        }

        public void ShowPodiumFromRank(int clanRank)
        {
            // Ranks 1, 2 and 3 each have their own podium state. Every other value, including 0
            // and negatives, uses placeOther.
            switch (clanRank)
            {
                case 1:
                    PodiumStates_Place1();
                    break;
                case 2:
                    PodiumStates_Place2();
                    break;
                case 3:
                    PodiumStates_Place3();
                    break;
                default:
                    PodiumStates_PlaceOther();
                    break;
            }
            
            // The rank is always written as its plain number, for example 7 becomes "7", whatever
            // podium state was chosen.
            SetClanRank(clanRank.ToString());
        }

        public void SetClanLogoImage(string url)
        {
            _clanIconImageNode.Url = url;
        }

        public void SetRewardCustomImage(string url)
        {
            // The reward slot stays out of layout and hidden until a URL is set. Clearing Ignore
            // and Hidden makes it take space and show, and the same applies to the default slot
            // below.
            _dynamicReward.LayoutElement.Ignore = false;
            _dynamicReward.Hidden = false;
            _clanRewardCustomImageNode.Url = url;
        }
        
        public void SetRewardDefaultImage(string url)
        {
            _additionalRewardItem.LayoutElement.Ignore = false;
            _additionalRewardItem.Hidden = false;
            _clanRewardDefaultImageNode.Url = url;
        }

        public void ClosePopup()
        {
            // Finishes the popup with Unit.Nothing because this popup carries no result value. The
            // collect outcome is tracked by the presenter.
            DoClose(Unit.Nothing);
        }

        public void DisableCollectButton()
        {
            CollectBtn_Disable();
        }

        private void SetClanRank(string clanRank)
        {
            _placeNumTxt.TextLineRenderer.Text = clanRank;
        }

        private void OnCollectButtonClicked()
        {
            CollectButtonClicked();
        }

        /// <summary>
        /// Overridden with an empty body so the back button cannot dismiss the popup before the
        /// reward is collected.
        /// </summary>
        protected override void OnBackButton()
        {
            // Back button is not handled in this popup.
        }
        
        protected override void Dispose(bool disposing)
        {
            // Removal from the parent node happens only on explicit disposal, not on a finalizer
            // pass.
            if (disposing)
            {
                this.DetachFromParent();
            }
            
            // The click handler is removed on both dispose paths before the base class disposes.
            _collectBtn.Clicked -= OnCollectButtonClicked;
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each method from here on posts one fixed event name to a single node's state machine.
        /// What each event does is defined by that node's state machine in the scene.
        /// </summary>
        public void PopupStates_Default()
        {
            _popupStates.PostStateMachineEvent("default");
        }


        public void PopupStates_ShowBigWin()
        {
            _popupStates.PostStateMachineEvent("showBigWin");
        }


        public void PopupStates_ShowOtherWin()
        {
            _popupStates.PostStateMachineEvent("showOtherWin");
        }


        public void BgStarsAnim_Appear()
        {
            _bgStarsAnim.PostStateMachineEvent("appear");
        }


        public void BgStarsAnim_Idle()
        {
            _bgStarsAnim.PostStateMachineEvent("idle");
        }

        public void CollectBtn_Intro()
        {
            _collectBtn.PostStateMachineEvent("intro");
        }


        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }


        public void CollectBtn_Disable()
        {
            _collectBtn.PostStateMachineEvent("disable");
        }


        public void CentrStarsBigAnim_Appear()
        {
            _centrStarsBigAnim.PostStateMachineEvent("appear");
        }


        public void CentrStarsBigAnim_Idle()
        {
            _centrStarsBigAnim.PostStateMachineEvent("idle");
        }


        public void PodiumStates_Place1()
        {
            _podiumStates.PostStateMachineEvent("place1");
        }


        public void PodiumStates_Place2()
        {
            _podiumStates.PostStateMachineEvent("place2");
        }


        public void PodiumStates_Place3()
        {
            _podiumStates.PostStateMachineEvent("place3");
        }


        public void PodiumStates_PlaceOther()
        {
            _podiumStates.PostStateMachineEvent("placeOther");
        }


        public void FrameAnim_Appear()
        {
            _frameAnim.PostStateMachineEvent("appear");
        }


        public void FrameAnim_Idle()
        {
            _frameAnim.PostStateMachineEvent("idle");
        }


        public void ConfetyAnim_HideConfety()
        {
            _confetyAnim.PostStateMachineEvent("hideConfety");
        }


        public void ConfetyAnim_ShowConfety()
        {
            _confetyAnim.PostStateMachineEvent("showConfety");
        }


        public void CentrStarsOtherAnim_Appear()
        {
            _centrStarsOtherAnim.PostStateMachineEvent("appear");
        }


        public void CentrStarsOtherAnim_Idle()
        {
            _centrStarsOtherAnim.PostStateMachineEvent("idle");
        }


        /// <summary>
        /// Looks up every named node once. Most nodes sit under popupStates, and a few sit under a
        /// node found earlier. The order matters: a parent such as collectBtn, frameAnim,
        /// DynamicReward, additionalRewardItem or confetyRT must be looked up before the children
        /// searched inside it.
        /// </summary>
        protected override void InitializeComponents()
        {
            // popupStates and containerAnimation are searched from the scene root. The lookups
            // that follow mostly search inside popupStates.
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
			_containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
			_bgStarsAnim = _popupStates.FindById<ControlNode>("bgStarsAnim");
			_collectBtn = _popupStates.FindById<ButtonNode>("collectBtn");
			_centrStarsBigAnim = _popupStates.FindById<ControlNode>("centrStarsBigAnim");
			_podiumStates = _popupStates.FindById<ControlNode>("podiumStates");
			_frameAnim = _popupStates.FindById<ControlNode>("frameAnim");
			_dynamicReward = _popupStates.FindById<BoundsLayoutElementNode>("DynamicReward");
			_additionalRewardItem = _popupStates.FindById<BoundsLayoutElementNode>("additionalRewardItem");
			_coinsRewardTxt = _popupStates.FindById<BitmapTextNode>("coinsRewardTxt");
			_rewardDescriptionTxt = _popupStates.FindById<BitmapTextNode>("rewardDescriptionTxt");
			_placeNumTxt = _popupStates.FindById<BitmapTextNode>("placeNumTxt");
			_clanNameTxt = _popupStates.FindById<BitmapTextNode>("clanNameTxt");
			_descriptionTxt = _popupStates.FindById<BitmapTextNode>("descriptionTxt");
			_descriptionTxt_clansTournamentsWinSubTitleForOther = _popupStates.FindById<BitmapTextNode>("descriptionTxt_clansTournamentsWinSubTitleForOther");
			_descriptionTxt_clansTournamentsWinSubTitleForWinner = _popupStates.FindById<BitmapTextNode>("descriptionTxt_clansTournamentsWinSubTitleForWinner");
			_headerTxt = _popupStates.FindById<BitmapTextNode>("headerTxt");
			_confetyRT = _popupStates.FindById<RenderTargetNode>("confetyRT");
			_centrStarsOtherAnim = _popupStates.FindById<ControlNode>("centrStarsOtherAnim");
			// These lookups depend on parents assigned above. Moving them earlier would search
			// inside a node that is still null.
			_nameBtn = _collectBtn.FindById<BitmapTextNode>("nameBtn");
			_clanIconHolder = _frameAnim.FindById<ContainerNode>("clanIconHolder");
			_dynamicRewardHolder = _dynamicReward.FindById<ContainerNode>("DynamicRewardHolder");
			_extraRewardIconInReward = _additionalRewardItem.FindById<ContainerNode>("extraRewardIconInReward");
			_confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");

			// The base initialization runs only after all fields are assigned.
			base.InitializeComponents();
        }
		
		/// <summary>
		/// Public fields filled only by InitializeComponents. They are null before it runs, and the
		/// constructor and setters read them directly.
		/// </summary>
		public ControlNode _popupStates;
		public ControlNode _containerAnimation;
		public ControlNode _bgStarsAnim;
		public ButtonNode _collectBtn;
		public ControlNode _centrStarsBigAnim;
		public ControlNode _podiumStates;
		public ControlNode _frameAnim;
		public BoundsLayoutElementNode _dynamicReward;
		public BoundsLayoutElementNode _additionalRewardItem;
		public BitmapTextNode _coinsRewardTxt;
		public BitmapTextNode _rewardDescriptionTxt;
		public BitmapTextNode _placeNumTxt;
		public BitmapTextNode _clanNameTxt;
		public BitmapTextNode _descriptionTxt;
		public BitmapTextNode _descriptionTxt_clansTournamentsWinSubTitleForOther;
		public BitmapTextNode _descriptionTxt_clansTournamentsWinSubTitleForWinner;
		public BitmapTextNode _headerTxt;
		public RenderTargetNode _confetyRT;
		public ControlNode _centrStarsOtherAnim;
		public BitmapTextNode _nameBtn;
		public ContainerNode _clanIconHolder;
		public ContainerNode _dynamicRewardHolder;
		public ContainerNode _extraRewardIconInReward;
		public ControlNode _confetyAnim;
    }
}
