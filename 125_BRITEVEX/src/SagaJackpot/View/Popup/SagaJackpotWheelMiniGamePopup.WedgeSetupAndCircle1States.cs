/*
 * Fills the wedges of a four-circle reward wheel with reward visuals and amounts, and drives the
 * wheel, wedge and text nodes by sending them named state-machine events. InitWedgeContainers
 * builds the jagged array of wedge containers, and InitActions builds the lookup tables from wedge
 * type or index to event names and handlers. Both must have run before SetDataOnWedge, which
 * indexes that array and reads _wedgeActions. SetDataOnWedge finds a wedge's reward node,
 * registers a loader for a custom image that arrives later as a stream, switches the node to the
 * state for the wedge type, and passes coin or gem amounts to SetTextOnWedge. Each public method
 * in the Actions region posts one fixed event to one node, and the Set*State helpers pair a wheel
 * event with the matching ColorRim_ call for the three jackpot tiers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem;
using Monosyne;
using Monosyne.Components;
using Monosyne.Diagnostics;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.SagaJackpot.View.Interface;

namespace BRITEVEX.SagaJackpot.View.Popup
{
    public partial class SagaJackpotWheelMiniGamePopup : SagaJackpotPopupBase, ISagaJackpotWheelMiniGamePopup
    {
        /// <summary>
        /// Sets up one wedge in three independent steps: an optional image handler, a state event
        /// for the reward type, and an optional amount text. Each step checks for its own child
        /// node, so a wedge lacking one child still gets the other steps, except that a missing
        /// reward node stops everything.
        /// </summary>
        public void SetDataOnWedge(int circleIndex, int wedgeIndex, CommunalJackpotWedgeType type, string rewardText)
        {
            // circleIndex selects one of the four arrays built in InitWedgeContainers and
            // wedgeIndex a container within it. Valid ranges are 0–3 for the circle and 0–15,
            // 0–11, 0–7 or 0 for the wedge, depending on the circle; anything outside throws
            // IndexOutOfRangeException.
            var wedge = _allWedgesOnCircles[circleIndex][wedgeIndex];
            
            // Without the reward node there is nothing to switch state on or attach an image to,
            // so the method returns before registering a handler or touching the text.
            ControlNode wedgeRewardStaticNode = wedge.FindById<ControlNode>(RewardWedgeNodeName);
            if (wedgeRewardStaticNode == null)
                return;
            
            // The dynamic container is searched inside the reward node, not the whole wedge,
            // because it is where HandleRewardDynamicImage later attaches the custom image.
            ContainerNode wedgeRewardDynamicContainer = wedgeRewardStaticNode.FindById<ContainerNode>(RewardWedgeDynamicNodeName);
            if (wedgeRewardDynamicContainer != null)
            {
                // The key carries both indices, so circle 1, wedge 3 registers under
                // "wedgeImage_1_3", and each wedge gets its own entry. The lambda captures both
                // nodes, so the handler that later receives the image stream knows which wedge to
                // update.
                _customGraphicAssetsHandlers.Add($"wedgeImage_{circleIndex}_{wedgeIndex}", e => HandleRewardDynamicImage(e, wedgeRewardStaticNode, wedgeRewardDynamicContainer));
            }

            // Every value of CommunalJackpotWedgeType listed in InitActions has an event name; a
            // type not in that table leaves the reward node in whatever state it was already in.
            if (_wedgeActions.ContainsKey(type))
            {
                wedgeRewardStaticNode.StateMachine.SendEvent(new ParamEvent<string>(_wedgeActions[type]));
            }

            // The text node is looked up from the wedge itself rather than from the reward node,
            // so the text is handled even when the reward node has no dynamic container.
            ControlNode textNode = wedge.FindById<ControlNode>(RewardTextNode);
            if (textNode != null)
            {
                SetTextOnWedge(type, textNode, rewardText);
            }
        }
        
        /// <summary>
        /// Overriding with an empty body means the base class's back-button handling is not run
        /// while this popup is shown.
        /// </summary>
        protected override void OnBackButton()
        {
            // nothing to do
        }
        
        /// <summary>
        /// Shows an amount only for coin and gem wedges: it switches the text node to the coin or
        /// gem layout, then writes the text into the amount label of that layout.
        /// </summary>
        private void SetTextOnWedge(CommunalJackpotWedgeType type, ControlNode textNode, string rewardText)
        {
            // Returns for every other wedge type and for a null or empty amount, so a Cards wedge
            // with text "5", or a Coins wedge with text "", leaves the text node unchanged.
            if ((type != CommunalJackpotWedgeType.Coins &&
                 type != CommunalJackpotWedgeType.Gems) ||
                 string.IsNullOrEmpty(rewardText))
                return;
            
            // The layout event goes out before the label is looked up, keeping the shown layout
            // and the label that receives the text in step; past the guard the type is either
            // Coins or Gems, so the else branch means Gems.
            textNode.StateMachine.SendEvent(new ParamEvent<string>(type == CommunalJackpotWedgeType.Coins
                ? TextRewardNodeCoinsActionName
                : TextRewardNodeGemsActionName));
            
            // Coin and gem layouts use separately named amount labels, so the name is chosen by
            // the same Coins-or-Gems test as the event above.
            string rewardNodeAmountName = type == CommunalJackpotWedgeType.Coins 
                ? CoinsAmountNodeName
                : GemsAmountNodeName;
            
            BitmapTextNode textAmountNode = textNode?.FindById<BitmapTextNode>(rewardNodeAmountName);
            if (textAmountNode != null)
            {
                // For a Gems wedge with text "250", the gem event is sent, the label named by
                // GemsAmountNodeName is found, and its renderer text becomes "250"; if that label
                // is missing, nothing is written.
                textAmountNode.TextLineRenderer.Text = rewardText;
            }
        }
        
        /// <summary>
        /// Builds _allWedgesOnCircles, the table SetDataOnWedge indexes by circle and wedge; it
        /// must run before any wedge data is set.
        /// </summary>
        private void InitWedgeContainers()
        {
            // Circle 1 holds sixteen containers; positions 12 to 15 come from the _wedge_12 to
            // _wedge_15 fields, so index 15 on this circle is _wedge_15.
            ContainerNode[] circle1 = new ContainerNode[]
            {
                _circle_1wedge_0,
                _circle_1wedge_1,
                _circle_1wedge_2,
                _circle_1wedge_3,
                _circle_1wedge_4,
                _circle_1wedge_5,
                _circle_1wedge_6,
                _circle_1wedge_7,
                _circle_1wedge_8,
                _circle_1wedge_9,
                _circle_1wedge_10,
                _circle_1wedge_11,
                _wedge_12,
                _wedge_13,
                _wedge_14,
                _wedge_15
            };

            // Circle 2 holds twelve containers, indices 0 to 11.
            ContainerNode[] circle2 = new ContainerNode[]
            {
                _circle_2wedge_0,
                _circle_2wedge_1,
                _circle_2wedge_2,
                _circle_2wedge_3,
                _circle_2wedge_4,
                _circle_2wedge_5,
                _circle_2wedge_6,
                _circle_2wedge_7,
                _circle_2wedge_8,
                _circle_2wedge_9,
                _circle_2wedge_10,
                _circle_2wedge_11
            };

            // Circle 3 holds eight containers, indices 0 to 7.
            ContainerNode[] circle3 = new ContainerNode[]
            {
                _circle_3wedge_0,
                _circle_3wedge_1,
                _circle_3wedge_2,
                _circle_3wedge_3,
                _circle_3wedge_4,
                _circle_3wedge_5,
                _circle_3wedge_6,
                _circle_3wedge_7
            };
            
            // Circle 4 holds a single container, so 0 is its only valid wedge index.
            ContainerNode[] circle4 = new ContainerNode[]
            {
                _circle_4wedge_0
            };

            // The position of each array here is the circleIndex callers pass, so circle1 is index
            // 0 and circle4 is index 3.
            _allWedgesOnCircles = new ContainerNode[][] { circle1, circle2, circle3, circle4 };
        }
        
        /// <summary>
        /// Runs when the play button is clicked: it starts the spin background sound, hides the
        /// button, plays the button sound, and then calls PlayButtonClicked.
        /// </summary>
        private void OnPlayClicked()
        {
            SoundBg_SpinBg();
            // The button is hidden before PlayButtonClicked is called, so it is already out of
            // view when the spin is handed on.
            _btn.Hidden = true;
            SoundBtn_On();
            PlayButtonClicked();
        }

        private void InitActions()
        {
            // Maps every wedge type this popup knows to the state-machine event SetDataOnWedge
            // sends to a wedge's reward node; the strings equal the literals posted by the
            // per-wedge methods in the Actions region, so "coins" here matches the event that
            // Circle_1wedge_15rewardWedge_Coins posts.
            _wedgeActions = new Dictionary<CommunalJackpotWedgeType, string>
            {
                {CommunalJackpotWedgeType.Default, "default"},
                {CommunalJackpotWedgeType.Arrow, "arrow"},
                {CommunalJackpotWedgeType.BallinkoHeat, "ballinkoHeat"},
                {CommunalJackpotWedgeType.BallinkoClassic, "ballinkoClassic"},
                {CommunalJackpotWedgeType.Coins, "coins"},
                {CommunalJackpotWedgeType.Gems, "gems"},
                {CommunalJackpotWedgeType.Cards, "cards"},
                {CommunalJackpotWedgeType.MinorJP, "minorJp"},
                {CommunalJackpotWedgeType.MajorJP, "majorJp"},
                {CommunalJackpotWedgeType.GrandJP, "grandJp"},
                {CommunalJackpotWedgeType.LionMiniGame, "lionMiniGame"},
                {CommunalJackpotWedgeType.WolfMiniGame, "wolfMiniGame"}
            };

            // Only the three jackpot tiers have a handler; each pairs a wheel event with a rim
            // color change through SetMinorState, SetMajorState or SetGrandState.
            _circleActions = new Dictionary<CommunalJackpotWedgeType, Action>
            {
                {CommunalJackpotWedgeType.MinorJP, SetMinorState},
                {CommunalJackpotWedgeType.MajorJP, SetMajorState},
                {CommunalJackpotWedgeType.GrandJP, SetGrandState}
            };

            // Animation event names for the same three jackpot tiers; other wedge types have no
            // entry.
            _jackpotWedgeActions = new Dictionary<CommunalJackpotWedgeType, string>
            {
                {CommunalJackpotWedgeType.MinorJP, "anim_minor_jp"},
                {CommunalJackpotWedgeType.MajorJP, "anim_major_jp"},
                {CommunalJackpotWedgeType.GrandJP, "anim_grand_jp"}
            };

            // Keyed by the integers 0, 1 and 2 only, so a lookup with any other integer finds no
            // handler.
            _glowCircleActions = new Dictionary<int, Action>
            {
                {0, NoJackpot_One},
                {1, NoJackpot_Two},
                {2, NoJackpot_Three},
            };

            // Three tick sound names stored in an array, so they are read by position 0 to 2
            // rather than by key.
            _tickSoundActions = new[]
            {
                "tick_one",
                "tick_two",
                "tick_three",
            };
        }

        /// <summary>
        /// Switches the wheel to its "grand" state and then calls ColorRim_Grand; SetMajorState and
        /// SetMinorState below follow the same pattern for their tiers.
        /// </summary>
        private void SetGrandState()
        {
            Wheel_Grand();
            ColorRim_Grand();
        }
        
        private void SetMajorState()
        {
            Wheel_Major();
            ColorRim_Major();
        }
        
        private void SetMinorState()
        {
            Wheel_Minor();
            ColorRim_Minor();
        }
        
        /// <summary>
        /// Called with the image stream registered for a wedge in SetDataOnWedge. It first switches
        /// the reward node to its placeholder state and then adds the image from the stream into
        /// the dynamic container, passing ComponentRemoveMode.Dispose as the removal mode.
        /// </summary>
        private void HandleRewardDynamicImage(Stream stream, ControlNode defaultNode, ContainerNode dynamicNode)
        {
           // The placeholder state is set before the image is added, so the reward node has
           // already left its type-specific look when the custom image appears.
           defaultNode.StateMachine.SendEvent(new ParamEvent<string>(RewardPlaceHolderActionName));
           stream.AddCustomImage(dynamicNode, ComponentRemoveMode.Dispose);
        }
        
        /// <summary>
        /// Follows the standard dispose pattern: managed cleanup runs only when disposing is true,
        /// and the base class is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the handler drops the button's delegate reference to this popup, so a
                // click after disposal does not reach OnPlayClicked.
                _btn.Clicked -= OnPlayClicked;
            }

            base.Dispose(disposing);
        }

        #region Actions

        /// <summary>
        /// Posts "minor" to the wheel node; SetMinorState calls it, and the same holds for
        /// Wheel_Major and Wheel_Grand with "major" and "grand".
        /// </summary>
        public void Wheel_Minor()
        {
            _wheel.PostStateMachineEvent("minor");
        }

        public void Wheel_Major()
        {
            _wheel.PostStateMachineEvent("major");
        }

        public void Wheel_Grand()
        {
            _wheel.PostStateMachineEvent("grand");
        }

        /// <summary>
        /// From here on, each method for a circle 1 reward wedge posts one wedge-type event to that
        /// wedge's reward node, with the same strings SetDataOnWedge sends through _wedgeActions.
        /// </summary>
        public void Circle_1wedge_15rewardWedge_Default()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("default");
        }

        public void Circle_1wedge_15rewardWedge_Coins()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("coins");
        }

        public void Circle_1wedge_15rewardWedge_Gems()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("gems");
        }

        public void Circle_1wedge_15rewardWedge_Cards()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("cards");
        }

        public void Circle_1wedge_15rewardWedge_Arrow()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("arrow");
        }

        /// <summary>
        /// Uses ArrowAnimationActionName rather than a literal; it has no entry in _wedgeActions,
        /// so only this method posts it.
        /// </summary>
        public void Circle_1wedge_15rewardWedge_ArrowAnim()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }

        public void Circle_1wedge_15rewardWedge_MinorJp()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("minorJp");
        }

        public void Circle_1wedge_15rewardWedge_MajorJp()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("majorJp");
        }

        /// <summary>
        /// Posts the same placeholder event HandleRewardDynamicImage sends before attaching a
        /// custom image.
        /// </summary>
        public void Circle_1wedge_15rewardWedge_PlaceholderReward()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }

        public void Circle_1wedge_15rewardWedge_WolfMiniGame()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }

        public void Circle_1wedge_15rewardWedge_LionMiniGame()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("lionMiniGame");
        }

        public void Circle_1wedge_15rewardWedge_BallinkoHeat()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }

        public void Circle_1wedge_15rewardWedge_BallinkoClassic()
        {
            _circle_1wedge_15rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }

        /// <summary>
        /// The Txt methods post the coin or gem layout events that SetTextOnWedge sends, but they
        /// do not set the amount label.
        /// </summary>
        public void Circle_1wedge_15rewardTxt_TxtCoins()
        {
            _circle_1wedge_15rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }

        public void Circle_1wedge_15rewardTxt_TxtGems()
        {
            _circle_1wedge_15rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }

        /// <summary>
        /// Wedge 14 repeats the wedge 15 set of events on its own reward and text nodes.
        /// </summary>
        public void Circle_1wedge_14rewardWedge_Default()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("default");
        }

        public void Circle_1wedge_14rewardWedge_Coins()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("coins");
        }

        public void Circle_1wedge_14rewardWedge_Gems()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("gems");
        }

        public void Circle_1wedge_14rewardWedge_Cards()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("cards");
        }

        public void Circle_1wedge_14rewardWedge_Arrow()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("arrow");
        }

        /// <summary>
        /// Like the other ArrowAnim methods, this one uses the shared ArrowAnimationActionName
        /// value.
        /// </summary>
        public void Circle_1wedge_14rewardWedge_ArrowAnim()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }

        public void Circle_1wedge_14rewardWedge_MinorJp()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("minorJp");
        }

        public void Circle_1wedge_14rewardWedge_MajorJp()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("majorJp");
        }

        public void Circle_1wedge_14rewardWedge_PlaceholderReward()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }

        public void Circle_1wedge_14rewardWedge_WolfMiniGame()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }

        public void Circle_1wedge_14rewardWedge_LionMiniGame()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("lionMiniGame");
        }

        public void Circle_1wedge_14rewardWedge_BallinkoHeat()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }

        public void Circle_1wedge_14rewardWedge_BallinkoClassic()
        {
            _circle_1wedge_14rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }

        public void Circle_1wedge_14rewardTxt_TxtCoins()
        {
            _circle_1wedge_14rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }

        public void Circle_1wedge_14rewardTxt_TxtGems()
        {
            _circle_1wedge_14rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }

        /// <summary>
        /// Wedge 13 repeats the same event set on its own reward and text nodes.
        /// </summary>
        public void Circle_1wedge_13rewardWedge_Default()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("default");
        }

        public void Circle_1wedge_13rewardWedge_Coins()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("coins");
        }

        public void Circle_1wedge_13rewardWedge_Gems()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("gems");
        }

        public void Circle_1wedge_13rewardWedge_Cards()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("cards");
        }

        public void Circle_1wedge_13rewardWedge_Arrow()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("arrow");
        }

        public void Circle_1wedge_13rewardWedge_ArrowAnim()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }

        public void Circle_1wedge_13rewardWedge_MinorJp()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("minorJp");
        }

        public void Circle_1wedge_13rewardWedge_MajorJp()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("majorJp");
        }

        public void Circle_1wedge_13rewardWedge_PlaceholderReward()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }

        public void Circle_1wedge_13rewardWedge_WolfMiniGame()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }

        public void Circle_1wedge_13rewardWedge_LionMiniGame()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("lionMiniGame");
        }

        public void Circle_1wedge_13rewardWedge_BallinkoHeat()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }

        public void Circle_1wedge_13rewardWedge_BallinkoClassic()
        {
            _circle_1wedge_13rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }

        public void Circle_1wedge_13rewardTxt_TxtCoins()
        {
            _circle_1wedge_13rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }

        public void Circle_1wedge_13rewardTxt_TxtGems()
        {
            _circle_1wedge_13rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }

        /// <summary>
        /// Wedge 12 repeats the same event set on its own reward and text nodes.
        /// </summary>
        public void Circle_1wedge_12rewardWedge_Default()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("default");
        }

        public void Circle_1wedge_12rewardWedge_Coins()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("coins");
        }

        public void Circle_1wedge_12rewardWedge_Gems()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("gems");
        }

        public void Circle_1wedge_12rewardWedge_Cards()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("cards");
        }

        public void Circle_1wedge_12rewardWedge_Arrow()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("arrow");
        }

        public void Circle_1wedge_12rewardWedge_ArrowAnim()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }

        public void Circle_1wedge_12rewardWedge_MinorJp()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("minorJp");
        }

        public void Circle_1wedge_12rewardWedge_MajorJp()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("majorJp");
        }

        public void Circle_1wedge_12rewardWedge_PlaceholderReward()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }

        public void Circle_1wedge_12rewardWedge_WolfMiniGame()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }

        public void Circle_1wedge_12rewardWedge_LionMiniGame()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("lionMiniGame");
        }

        public void Circle_1wedge_12rewardWedge_BallinkoHeat()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }

        public void Circle_1wedge_12rewardWedge_BallinkoClassic()
        {
            _circle_1wedge_12rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }

        public void Circle_1wedge_12rewardTxt_TxtCoins()
        {
            _circle_1wedge_12rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }

        public void Circle_1wedge_12rewardTxt_TxtGems()
        {
            _circle_1wedge_12rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }

        /// <summary>
        /// Wedge 11 repeats the same event set on its own reward and text nodes.
        /// </summary>
        public void Circle_1wedge_11rewardWedge_Default()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("default");
        }

        public void Circle_1wedge_11rewardWedge_Coins()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("coins");
        }

        public void Circle_1wedge_11rewardWedge_Gems()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("gems");
        }

        public void Circle_1wedge_11rewardWedge_Cards()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("cards");
        }

        public void Circle_1wedge_11rewardWedge_Arrow()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("arrow");
        }

        public void Circle_1wedge_11rewardWedge_ArrowAnim()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }

        public void Circle_1wedge_11rewardWedge_MinorJp()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("minorJp");
        }

        public void Circle_1wedge_11rewardWedge_MajorJp()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("majorJp");
        }

        public void Circle_1wedge_11rewardWedge_PlaceholderReward()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }

        public void Circle_1wedge_11rewardWedge_WolfMiniGame()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }

        public void Circle_1wedge_11rewardWedge_LionMiniGame()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("lionMiniGame");
        }

        public void Circle_1wedge_11rewardWedge_BallinkoHeat()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }

        public void Circle_1wedge_11rewardWedge_BallinkoClassic()
        {
            _circle_1wedge_11rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }

        public void Circle_1wedge_11rewardTxt_TxtCoins()
        {
            _circle_1wedge_11rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }

        public void Circle_1wedge_11rewardTxt_TxtGems()
        {
            _circle_1wedge_11rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }

        /// <summary>
        /// Wedge 10 repeats the same event set on its own reward and text nodes.
        /// </summary>
        public void Circle_1wedge_10rewardWedge_Default()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("default");
        }

        public void Circle_1wedge_10rewardWedge_Coins()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("coins");
        }

        public void Circle_1wedge_10rewardWedge_Gems()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("gems");
        }

        public void Circle_1wedge_10rewardWedge_Cards()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("cards");
        }

        public void Circle_1wedge_10rewardWedge_Arrow()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("arrow");
        }

        public void Circle_1wedge_10rewardWedge_ArrowAnim()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }

        public void Circle_1wedge_10rewardWedge_MinorJp()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("minorJp");
        }

        public void Circle_1wedge_10rewardWedge_MajorJp()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("majorJp");
        }

        public void Circle_1wedge_10rewardWedge_PlaceholderReward()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }

        public void Circle_1wedge_10rewardWedge_WolfMiniGame()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }

        public void Circle_1wedge_10rewardWedge_LionMiniGame()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("lionMiniGame");
        }

        public void Circle_1wedge_10rewardWedge_BallinkoHeat()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }

        public void Circle_1wedge_10rewardWedge_BallinkoClassic()
        {
            _circle_1wedge_10rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }

        public void Circle_1wedge_10rewardTxt_TxtCoins()
        {
            _circle_1wedge_10rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }

        public void Circle_1wedge_10rewardTxt_TxtGems()
        {
            _circle_1wedge_10rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }

        /// <summary>
        /// Wedge 9 repeats the same event set, the last one in this region, on its own reward and
        /// text nodes.
        /// </summary>
        public void Circle_1wedge_9rewardWedge_Default()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("default");
        }

        public void Circle_1wedge_9rewardWedge_Coins()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("coins");
        }

        public void Circle_1wedge_9rewardWedge_Gems()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("gems");
        }

        public void Circle_1wedge_9rewardWedge_Cards()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("cards");
        }

        public void Circle_1wedge_9rewardWedge_Arrow()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("arrow");
        }

        public void Circle_1wedge_9rewardWedge_ArrowAnim()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }

        public void Circle_1wedge_9rewardWedge_MinorJp()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("minorJp");
        }

        public void Circle_1wedge_9rewardWedge_MajorJp()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("majorJp");
        }

        public void Circle_1wedge_9rewardWedge_PlaceholderReward()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }

        public void Circle_1wedge_9rewardWedge_WolfMiniGame()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }

        public void Circle_1wedge_9rewardWedge_LionMiniGame()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("lionMiniGame");
        }

        public void Circle_1wedge_9rewardWedge_BallinkoHeat()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }

        public void Circle_1wedge_9rewardWedge_BallinkoClassic()
        {
            _circle_1wedge_9rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }

        /// <summary>
        /// As with the other Txt methods, only the layout switches; the amount text stays whatever
        /// was last written.
        /// </summary>
        public void Circle_1wedge_9rewardTxt_TxtCoins()
        {
            _circle_1wedge_9rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }

        public void Circle_1wedge_9rewardTxt_TxtGems()
        {
            _circle_1wedge_9rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }

        #endregion
    }
}
