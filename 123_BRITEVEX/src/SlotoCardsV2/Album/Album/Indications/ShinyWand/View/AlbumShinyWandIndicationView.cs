/*
 * Drives a scene-defined indication: a button that contains an activation screen with two
 * activation buttons, plus a separate tooltip container. InitializeComponents finds the nodes by
 * id in a nested order. The constructor then forwards clicks on the timed activation button to
 * IndicationClicked and makes the tooltip widget touchable. The interface methods either write
 * text into nodes or post named events to a node's state machine. SetActive, SetDim, ShowTooltip
 * and HideTooltip delegate to the single-event methods further down, which can also be called
 * directly.
 */
using System.Linq;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.View
{
    [SceneResource("SlotoCardsVer2/Album/Icons/sceneSCAlbumShinyActivationScreen.object")]
	public class AlbumShinyWandIndicationView : UIControlV3, IAlbumShinyWandIndicationView, ITimerView
	{
	    #region Contents
		/// <summary>
		/// Only InitializeComponents fills these public fields. If an id is absent from the scene,
		/// that field stays null, and every lookup that starts from it then fails.
		/// </summary>
		public ControlNode _btnShinyIndication;
		public ControlNode _tooltipContainer;
		public ControlNode _shinyActivationScreen;
		public MultilineBitmapTextNode _txtTooltip;
		public WidgetNode _tooltipWidget;
		public ButtonNode _btn_Activation;
		public ButtonNode _btn_ActivationWOTimer;
		public BitmapTextNode _albumCountShinyActivationScreenTxt;
		public BitmapTextNode _albumTimerShinyActivationScreenTxt;
	    #endregion

		/// Constructor.
		public AlbumShinyWandIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			// Subscribe events.

			_btn_Activation.Clicked += () => { IndicationClicked?.Invoke();};

			// Preset default settings.
			_tooltipWidget.TouchableArea = _tooltipWidget.BoundingRect;
			// The tooltip widget receives touches over its bounding rect. The constructor body
			// dereferences fields that only InitializeComponents assigns, so those lookups must
			// already have run when the base constructor returns.
			_tooltipWidget.AcceptTouch = true;
		}

        /// <summary>
        /// The event starts with an empty handler, so it is never null at first. Only clicks on
        /// _btn_Activation raise it, through the constructor's subscription; _btn_ActivationWOTimer
        /// is not wired to it.
        /// </summary>
        public event System.Action IndicationClicked = () => { };

        /// <summary>
        /// Writes the string unchanged into the timer text node, which is looked up under
        /// _btn_Activation.
        /// </summary>
        public void SetTimer(string timerString)
        {
            _albumTimerShinyActivationScreenTxt.TextLineRenderer.Text = timerString;
        }

        public Monosyne.Scene.V3.AbstractNode Node => this;
        
        /// <summary>
        /// true posts "show" and false posts "hide" to the activation screen. The "showWOTimer"
        /// event is posted only by ShinyActivationScreen_ShowWOTimer.
        /// </summary>
        public void SetActive(bool active)
        {
            if (active)
            {
                ShinyActivationScreen_Show();
            }
            else
            {
                ShinyActivationScreen_Hide();
            }
        }

        public void SetCountText(string count)
        {
            _albumCountShinyActivationScreenTxt.TextLineRenderer.Text = count;
        }
        
        /// <summary>
        /// true posts "dim" and false posts "default" to the indication button, which is also the
        /// node the activation screen is found under.
        /// </summary>
        public void SetDim(bool active)
        {
            if (active)
            {
                BtnShinyIndication_Dim();
            }
            else
            {
                BtnShinyIndication_Default();
            }
        }
        
        public void ShowTooltip()
        {
            TooltipContainer_ShowTooltip();
        }

        public void HideTooltip()
        {
            TooltipContainer_HideTooltip();
        }

        /// <summary>
        /// Reports hidden only while an active state of the tooltip container has the id "default".
        /// After HideTooltip, the result depends on which state the scene's machine enters for
        /// "hideTooltip".
        /// </summary>
        public bool IsTooltipHidden()
        {
            return _tooltipContainer.StateMachine.GetActiveStates().Any(s => s.Id == "default");
        }

		/// <summary>
		/// Each method from here on posts one fixed event name to one node's state machine. What
		/// the event changes is defined by the scene resource, not by this class.
		/// </summary>
		public void BtnShinyIndication_Default()
		{
			_btnShinyIndication.PostStateMachineEvent("default");
		}

		public void BtnShinyIndication_Dim()
		{
			_btnShinyIndication.PostStateMachineEvent("dim");
		}
		
		public void ShinyActivationScreen_Show()
		{
			_shinyActivationScreen.PostStateMachineEvent("show");
		}

        public void ShinyActivationScreen_Hide()
        {
            _shinyActivationScreen.PostStateMachineEvent("hide");
        }
        
        public void ShinyActivationScreen_ShowWOTimer()
		{
			_shinyActivationScreen.PostStateMachineEvent("showWOTimer");
		}


		public void Btn_Activation_NoSoundHover()
		{
			_btn_Activation.PostStateMachineEvent("noSoundHover");
		}

		public void Btn_Activation_YesSoundHover()
		{
			_btn_Activation.PostStateMachineEvent("yesSoundHover");
		}

        public void Btn_Activation_Up()
		{
			_btn_Activation.PostStateMachineEvent("up");
		}

        public void Btn_Activation_Diss()
		{
			_btn_Activation.PostStateMachineEvent("diss");
		}
		
		public void Btn_Activation_Hidden()
		{
			_btn_Activation.PostStateMachineEvent("hidden");
		}
		
		public void Btn_ActivationWOTimer_NoSoundHover()
		{
			_btn_ActivationWOTimer.PostStateMachineEvent("noSoundHover");
		}

		public void Btn_ActivationWOTimer_YesSoundHover()
		{
			_btn_ActivationWOTimer.PostStateMachineEvent("yesSoundHover");
		}

        public void Btn_ActivationWOTimer_Up()
		{
			_btn_ActivationWOTimer.PostStateMachineEvent("up");
		}
		
		public void Btn_ActivationWOTimer_Hidden()
		{
			_btn_ActivationWOTimer.PostStateMachineEvent("hidden");
		}


		public void TooltipContainer_Default()
		{
			_tooltipContainer.PostStateMachineEvent("default");
		}

		public void TooltipContainer_ShowTooltip()
		{
			_tooltipContainer.PostStateMachineEvent("showTooltip");
		}

        public void TooltipContainer_IdleTooltip()
		{
			_tooltipContainer.PostStateMachineEvent("idleTooltip");
		}

		public void TooltipContainer_HideTooltip()
		{
			_tooltipContainer.PostStateMachineEvent("hideTooltip");
		}

	    /// <summary>
		/// `InitializeComponents()` is part of `UIControlV3` event flow.
		/// Here the content nodes are found by their unique ids.
		/// </summary>
		protected override void InitializeComponents()
		{
			///----------------------------------
			_btnShinyIndication = _sceneObject
				.FindById<ControlNode>("BtnShinyIndication");
			_tooltipContainer = _sceneObject
				.FindById<ControlNode>("tooltipContainer");
			// The lookup order matters because later nodes are searched inside earlier ones. The
			// activation screen is found under the indication button, both activation buttons
			// under the screen, and both text nodes under _btn_Activation.
			_shinyActivationScreen = _btnShinyIndication
				.FindById<ControlNode>("shinyActivationScreen");
			_txtTooltip = _tooltipContainer
				.FindById<MultilineBitmapTextNode>("txtTooltip");
			_tooltipWidget = _tooltipContainer
				.FindById<WidgetNode>("tooltipWidget");
			///----------------------------------
			
			_btn_Activation = _shinyActivationScreen
				.FindById<ButtonNode>("btn_Activation");
			_btn_ActivationWOTimer = _shinyActivationScreen
				.FindById<ButtonNode>("btn_ActivationWOTimer");
			
			_albumCountShinyActivationScreenTxt = _btn_Activation
				.FindById<BitmapTextNode>("albumCountShinyActivationScreenTxt");
			_albumTimerShinyActivationScreenTxt = _btn_Activation
				.FindById<BitmapTextNode>("albumTimerShinyActivationScreenTxt");

			///----------------------------------

			base.InitializeComponents();
		}
	}
}
