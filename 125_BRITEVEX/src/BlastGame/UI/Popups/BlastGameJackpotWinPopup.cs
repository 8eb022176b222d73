/*
 * Shows the jackpot-win popup on top of the shared win-popup base. Text handlers set the jackpot's
 * display name and its colour theme. When the scene sends a "startCounting" event, the coin-count
 * animation starts. The constructor first builds the handler table, then installs the event
 * filter, then moves the main state machine to "show", and last subscribes to the collect button.
 * Subscribers to CollectButtonClicked get the animation container when the player collects. The
 * other public methods each post one named event to one of the scene's state-machine nodes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.BlastGame.UI.Popups
{
    [SceneResource("BlastGame/Popups/JackpotWin/sceneJackpot@.object", ScreenConstructor.Fullscreen, SceneVersion.V3)]
    public class BlastGameJackpotWinPopup : BlastGameWinPopup, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
        /// <summary>
        /// Stays empty, because this class never adds an entry.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();
        
        /// <summary>
        /// Maps colour keys coming from text assets to the event names the jackpotColor state
        /// machine expects. The capitalisation of the values differs, for example "blue" maps to
        /// "blueJP" and "red" maps to "redJp", so the values must match the scene's event names
        /// exactly.
        /// </summary>
        private readonly Dictionary<string, string> _colorStates = new Dictionary<string, string>
        {
            {"blue", "blueJP"},
            {"violet", "violetJp"},
            {"green", "greenJp"},
            {"red", "redJp"}
        };

        public ControlNode _jackpotState;
        public ControlNode _containerAnimation;
        public BitmapTextNode _youWonTxt;
        public BitmapTextNode _congratulationsTxt;
        public ButtonNode _collectNowBtn;
        public ControlNode _jackpotColor;
        public ControlNode _flyingElement;
        public ControlNode _bigIcon;
        public BitmapTextNode _amountTxt;
        /// <summary>
        /// Holds every node with this id under the collect button, found with FindAllById, rather
        /// than a single node.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _collectNowBtnwhat_a_blast;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }
        
        /// <summary>
        /// Starts with an empty lambda, so it can be raised with no subscribers and never hits a
        /// null delegate.
        /// </summary>
        public event Action<ControlNode> CollectButtonClicked = a => { };
        
        public BlastGameJackpotWinPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Key "name" sets the winner heading, and "colorState" picks the colour theme through
            // _colorStates.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                {"name", SetJackpotName},
                {"colorState", SetColorState}
            };

            // The filter is installed before the "show" event is posted, so a "startCounting"
            // event raised during the show sequence is caught.
            InitFilter();
            JackpotState_Show();
            
            _collectNowBtn.Clicked += OnBtnCollectClicked;
        }

        public void SetRewardAmount(double amount)
        {
            // Only stores the value in the inherited RewardAmount. Displaying the amount is
            // handled elsewhere.
            RewardAmount = amount;
        }
        
        protected virtual void OnBtnCollectClicked()
        {
            // Unsubscribes before raising the event, so one click results in at most one
            // CollectButtonClicked, even if the button is clicked again.
            _collectNowBtn.Clicked -= OnBtnCollectClicked;
            // Passes _containerAnimation, found under the scene root, so listeners can animate it.
            CollectButtonClicked(_containerAnimation);
        }

        protected override void SetCoinsAmount(double amount)
        {
            // Replaces the base hook and writes the amount into _amountTxt as comma-separated
            // text.
            _amountTxt.TextLineRenderer.Text = amount.ToCommaSeparatedString();
        }

        private void SetJackpotName(string s)
        {
            // Uses the invariant culture, so the uppercase text does not change with the device
            // locale.
            _youWonTxt.ChangeText(s.ToUpperInvariant());
        }

        private void SetColorState(string s)
        {
            // Colour keys not in the table are ignored, so the colour state stays as it was.
            if (!_colorStates.ContainsKey(s))
                return;
            
            // For example, "violet" becomes a ParamEvent carrying "violetJp" and is sent straight
            // to the jackpotColor state machine.
            _jackpotColor.StateMachine.SendEvent(new ParamEvent<string>(_colorStates[s]));
        }
        
        private void InitFilter()
        {
            // When an event named "startCounting" reaches _jackpotState, this filter calls
            // StartCoinsCountingAnimation.
            var filter = new EventFilterByEventName("startCounting", StartCoinsCountingAnimation);

            _jackpotState.EventFilters.Add(filter);
        }
        
        public void JackpotState_Default()
        {
            _jackpotState.PostStateMachineEvent("default");
        }

        public void JackpotState_Show()
        {
            _jackpotState.PostStateMachineEvent("show");
        }

        public void JackpotState_Idle()
        {
            _jackpotState.PostStateMachineEvent("idle");
        }

        public void JackpotState_Hide()
        {
            _jackpotState.PostStateMachineEvent("hide");
        }
        
        public void CollectNowBtn_Up()
        {
            _collectNowBtn.PostStateMachineEvent("up");
        }

        public void JackpotColor_BlueJP()
        {
            _jackpotColor.PostStateMachineEvent("blueJP");
        }

        public void JackpotColor_RedJp()
        {
            _jackpotColor.PostStateMachineEvent("redJp");
        }

        public void JackpotColor_VioletJp()
        {
            _jackpotColor.PostStateMachineEvent("violetJp");
        }

        public void JackpotColor_GreenJp()
        {
            _jackpotColor.PostStateMachineEvent("greenJp");
        }

        public void FlyingElement_Blue()
        {
            _flyingElement.PostStateMachineEvent("blue");
        }

        public void FlyingElement_Green()
        {
            _flyingElement.PostStateMachineEvent("green");
        }

        public void FlyingElement_Red()
        {
            _flyingElement.PostStateMachineEvent("red");
        }

        public void FlyingElement_Violet()
        {
            _flyingElement.PostStateMachineEvent("violet");
        }

        public void BigIcon_Blue()
        {
            _bigIcon.PostStateMachineEvent("blue");
        }

        public void BigIcon_Red()
        {
            _bigIcon.PostStateMachineEvent("red");
        }

        public void BigIcon_Violet()
        {
            _bigIcon.PostStateMachineEvent("violet");
        }

        public void BigIcon_Green()
        {
            _bigIcon.PostStateMachineEvent("green");
        }

        protected override void InitializeComponents()
        {
            // _jackpotState and _containerAnimation are searched from the scene root. Most nodes
            // below them are searched inside _jackpotState, so it must be assigned first.
            _jackpotState = _sceneObject.FindById<ControlNode>("jackpotState");
_containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
_youWonTxt = _jackpotState.FindById<BitmapTextNode>("youWonTxt");
_congratulationsTxt = _jackpotState.FindById<BitmapTextNode>("congratulationsTxt");
_collectNowBtn = _jackpotState.FindById<ButtonNode>("collectNowBtn");
_jackpotColor = _jackpotState.FindById<ControlNode>("jackpotColor");
_flyingElement = _jackpotState.FindById<ControlNode>("flyingElement");
_bigIcon = _jackpotState.FindById<ControlNode>("bigIcon");
_amountTxt = _jackpotState.FindById<BitmapTextNode>("amountTxt");
_collectNowBtnwhat_a_blast = _collectNowBtn.FindAllById<BitmapTextNode>("what_a_blast");

            base.InitializeComponents();
        }
    }
}
