/*
 * Drives the view of a layered jackpot wheel popup: it holds the scene nodes of four concentric
 * circles of wedges and turns outside calls into state machine events on those nodes. The
 * constructor builds the wedge grid and action setup before attaching the play button handler, and
 * several public methods afterwards read that grid and the lookup tables. AnimateCursor is called
 * repeatedly with the first circle's running angle to tilt the ticker and cycle the tick sounds.
 * RunFinalAnimations, GlowWinWedge and AnimateMainJackpotWin react to a circle's result.
 * Dictionary lookups with unmapped keys and wedge nodes that are not found are skipped rather than
 * reported, but array indexes are not range-checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.SagaJackpot.View.Interface;

namespace BRITEVEX.SagaJackpot.View.Popup
{
    [SceneResource("Saga/Popups/Jackpot/sceneSagaJackpot@.object", version: SceneVersion.Design)]
    public partial class SagaJackpotWheelMiniGamePopup : SagaJackpotPopupBase, ISagaJackpotWheelMiniGamePopup
    {
        /// <summary>
        /// Handler tables keyed by string; the properties below hand out these same instances, so
        /// entries that callers add through them are visible here.
        /// </summary>
        private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();
        private Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
        /// <summary>
        /// Ticker angle at rest, also forced when the first circle starts its final animation.
        /// </summary>
        private const float DefaultCursorAngle = 0;
        /// <summary>
        /// Bounds for the ticker tilt in AnimateCursor, so only tilts between -25 and 0 degrees are
        /// ever applied.
        /// </summary>
        private const float MinTickerTilt = -25f;
        private const float MaxTickerTilt = 0;
        private const string CoinsAmountNodeName = "rewardTxtCoins";
        private const string GemsAmountNodeName = "rewardTxtGems";
        private const string RewardWedgeNodeName = "rewardWedge";
        private const string RewardWedgeDynamicNodeName = "rewardWedgePlaceholder";
        private const string RewardPlaceHolderActionName = "placeholder_reward";
        private const string RewardTextNode = "rewardTxt";
        private const string TextRewardNodeCoinsActionName = "txtCoins";
        private const string TextRewardNodeGemsActionName = "txtGems";
        private const string ArrowAnimationActionName = "arrow_anim";
        private const string FourthWedgeGlowAction = "four";
        /// <summary>
        /// Wedge index used on row 3 of _allWedgesOnCircles; among the scene fields, circle 4 has
        /// only a wedge_0.
        /// </summary>
        private const int MainJackpotWedgeIndex = 0;
        /// <summary>
        /// Highest index into _tickSoundActions; with 2, the tick sounds cycle through indexes 0, 1
        /// and 2, so that array needs at least three entries.
        /// </summary>
        private const int MaxTickSoundIndex = 2;
        /// <summary>
        /// Maps a wedge type to the state machine event name sent to a wedge node; a type without
        /// an entry makes SetWedgeStateByJackpotType do nothing.
        /// </summary>
        private Dictionary<CommunalJackpotWedgeType, string> _jackpotWedgeActions;
        private Dictionary<CommunalJackpotWedgeType, string> _wedgeActions;
        /// <summary>
        /// Glow actions keyed by circle id for GlowWinWedge; ids without an entry are ignored.
        /// </summary>
        private Dictionary<int, Action> _glowCircleActions;
        /// <summary>
        /// Wheel-look actions keyed by main jackpot type, run by SetWheelView.
        /// </summary>
        private Dictionary<CommunalJackpotWedgeType, Action> _circleActions;
        /// <summary>
        /// Event names posted in turn to the first-circle sound node, one per wedge boundary the
        /// cursor crosses.
        /// </summary>
        private string[] _tickSoundActions;
        /// <summary>
        /// Last wedge number computed in AnimateCursor; it starts at 0, so no tick sounds while the
        /// angle still rounds to wedge 0.
        /// </summary>
        private int _previousWedgeNumber;
        /// <summary>
        /// Index of the next tick sound to post, cycling from 0 up to MaxTickSoundIndex and back to
        /// 0.
        /// </summary>
        private int _currentTickSound;
        /// <summary>
        /// Wedge containers by circle row and wedge index; RunFinalAnimations indexes it with the
        /// same circle index and wedge id as the models, so each row's order must match that
        /// circle's Wedges array.
        /// </summary>
        private ContainerNode[][] _allWedgesOnCircles;

        /// <summary>
        /// Nested node fields join parent and child ids in their names, for example circle_1,
        /// wedge_15, rewardWedge and rewardWedgePlaceholder, the last two matching the ids used
        /// with FindById.
        /// </summary>
        public ContainerNode _sagaJackpot;
        public ControlNode _wheel;
        public ContainerNode _circle_1;
        public ContainerNode _circle_2;
        public ContainerNode _circle_3;
        /// <summary>
        /// Unlike the other circles this one is a RenderStatesNode, and it has no accessor property
        /// like Circle1 to Circle3.
        /// </summary>
        public RenderStatesNode _circle_4;
        public ButtonNode _btn;
        public ControlNode _soundBtn;
        public ControlNode _glowWedge;
        public ControlNode _noJackpot;
        public ControlNode _cursorC1;
        public ControlNode _soundBg;
        public ControlNode _soundsC1;
        public ControlNode _soundsC2;
        public ControlNode _soundsC3;

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check even without
        /// subscribers.
        /// </summary>
        public event Action PlayButtonClicked = () => { };

        /// <summary>
        /// Wedges 12 to 15 appear without a circle prefix; in the reward fields below they occur
        /// only under circle_1, which runs from wedge 0 to 15.
        /// </summary>
        public ContainerNode _wedge_15;

        public ContainerNode _wedge_14;

        public ContainerNode _wedge_13;

        public ContainerNode _wedge_12;

        public ControlNode _colorRim;

        public BitmapTextNode _txtBtn;

        public ContainerNode _jp;

        /// <summary>
        /// Per-circle wedge fields: circles 1 and 2 go up to wedge 11 here, circle 3 up to wedge 7,
        /// and circle 4 has wedge 0 only.
        /// </summary>
        public ContainerNode _circle_1wedge_11;

        public ContainerNode _circle_2wedge_11;

        public ContainerNode _circle_1wedge_10;

        public ContainerNode _circle_2wedge_10;

        public ContainerNode _circle_1wedge_9;

        public ContainerNode _circle_2wedge_9;

        public ContainerNode _circle_1wedge_8;

        public ContainerNode _circle_2wedge_8;

        public ContainerNode _circle_1wedge_7;

        public ContainerNode _circle_2wedge_7;

        public ContainerNode _circle_3wedge_7;

        public ContainerNode _circle_1wedge_6;

        public ContainerNode _circle_2wedge_6;

        public ContainerNode _circle_3wedge_6;

        public ContainerNode _circle_1wedge_5;

        public ContainerNode _circle_2wedge_5;

        public ContainerNode _circle_3wedge_5;

        public ContainerNode _circle_1wedge_4;

        public ContainerNode _circle_2wedge_4;

        public ContainerNode _circle_3wedge_4;

        public ContainerNode _circle_1wedge_3;

        public ContainerNode _circle_2wedge_3;

        public ContainerNode _circle_3wedge_3;

        public ContainerNode _circle_1wedge_2;

        public ContainerNode _circle_2wedge_2;

        public ContainerNode _circle_3wedge_2;

        public ContainerNode _circle_1wedge_1;

        public ContainerNode _circle_2wedge_1;

        public ContainerNode _circle_3wedge_1;

        public ContainerNode _circle_1wedge_0;

        public ContainerNode _circle_2wedge_0;

        public ContainerNode _circle_3wedge_0;

        public ContainerNode _circle_4wedge_0;

        /// <summary>
        /// Reward graphic nodes: 16 for circle 1, 12 for circle 2, 8 for circle 3 and one for
        /// circle 4; the 16 on the first circle match the 16 slices AnimateCursor assumes.
        /// </summary>
        public ControlNode _circle_1wedge_15rewardWedge;

        public ControlNode _circle_1wedge_14rewardWedge;

        public ControlNode _circle_1wedge_13rewardWedge;

        public ControlNode _circle_1wedge_12rewardWedge;

        public ControlNode _circle_1wedge_11rewardWedge;

        public ControlNode _circle_1wedge_10rewardWedge;

        public ControlNode _circle_1wedge_9rewardWedge;

        public ControlNode _circle_1wedge_8rewardWedge;

        public ControlNode _circle_1wedge_7rewardWedge;

        public ControlNode _circle_1wedge_6rewardWedge;

        public ControlNode _circle_1wedge_5rewardWedge;

        public ControlNode _circle_1wedge_4rewardWedge;

        public ControlNode _circle_1wedge_3rewardWedge;

        public ControlNode _circle_1wedge_2rewardWedge;

        public ControlNode _circle_1wedge_1rewardWedge;

        public ControlNode _circle_1wedge_0rewardWedge;

        public ControlNode _circle_2wedge_1rewardWedge;

        public ControlNode _circle_2wedge_0rewardWedge;

        public ControlNode _circle_2wedge_11rewardWedge;

        public ControlNode _circle_2wedge_10rewardWedge;

        public ControlNode _circle_2wedge_9rewardWedge;

        public ControlNode _circle_2wedge_8rewardWedge;

        public ControlNode _circle_2wedge_7rewardWedge;

        public ControlNode _circle_2wedge_6rewardWedge;

        public ControlNode _circle_2wedge_5rewardWedge;

        public ControlNode _circle_2wedge_4rewardWedge;

        public ControlNode _circle_2wedge_3rewardWedge;

        public ControlNode _circle_2wedge_2rewardWedge;

        public ControlNode _circle_3wedge_7rewardWedge;

        public ControlNode _circle_3wedge_6rewardWedge;

        public ControlNode _circle_3wedge_5rewardWedge;

        public ControlNode _circle_3wedge_4rewardWedge;

        public ControlNode _circle_3wedge_3rewardWedge;

        public ControlNode _circle_3wedge_2rewardWedge;

        public ControlNode _circle_3wedge_1rewardWedge;

        public ControlNode _circle_3wedge_0rewardWedge;

        public ControlNode _circle_4wedge_0rewardWedge;

        /// <summary>
        /// Reward text nodes exist for circles 1 to 3 only; circle 4 has none.
        /// </summary>
        public ControlNode _circle_1wedge_15rewardTxt;

        public ControlNode _circle_1wedge_14rewardTxt;

        public ControlNode _circle_1wedge_13rewardTxt;

        public ControlNode _circle_1wedge_12rewardTxt;

        public ControlNode _circle_1wedge_11rewardTxt;

        public ControlNode _circle_1wedge_10rewardTxt;

        public ControlNode _circle_1wedge_9rewardTxt;

        public ControlNode _circle_1wedge_8rewardTxt;

        public ControlNode _circle_1wedge_7rewardTxt;

        public ControlNode _circle_1wedge_6rewardTxt;

        public ControlNode _circle_1wedge_5rewardTxt;

        public ControlNode _circle_1wedge_4rewardTxt;

        public ControlNode _circle_1wedge_3rewardTxt;

        public ControlNode _circle_1wedge_2rewardTxt;

        public ControlNode _circle_1wedge_1rewardTxt;

        public ControlNode _circle_1wedge_0rewardTxt;

        public ControlNode _circle_2wedge_1rewardTxt;

        public ControlNode _circle_2wedge_0rewardTxt;

        public ControlNode _circle_2wedge_11rewardTxt;

        public ControlNode _circle_2wedge_10rewardTxt;

        public ControlNode _circle_2wedge_9rewardTxt;

        public ControlNode _circle_2wedge_8rewardTxt;

        public ControlNode _circle_2wedge_7rewardTxt;

        public ControlNode _circle_2wedge_6rewardTxt;

        public ControlNode _circle_2wedge_5rewardTxt;

        public ControlNode _circle_2wedge_4rewardTxt;

        public ControlNode _circle_2wedge_3rewardTxt;

        public ControlNode _circle_2wedge_2rewardTxt;

        public ControlNode _circle_3wedge_7rewardTxt;

        public ControlNode _circle_3wedge_6rewardTxt;

        public ControlNode _circle_3wedge_5rewardTxt;

        public ControlNode _circle_3wedge_4rewardTxt;

        public ControlNode _circle_3wedge_3rewardTxt;

        public ControlNode _circle_3wedge_2rewardTxt;

        public ControlNode _circle_3wedge_1rewardTxt;

        public ControlNode _circle_3wedge_0rewardTxt;

        /// <summary>
        /// Placeholder containers, again only for circles 1 to 3.
        /// </summary>
        public ContainerNode _circle_1wedge_15rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_14rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_13rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_12rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_11rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_10rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_9rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_8rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_7rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_6rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_5rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_4rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_3rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_2rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_1rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_1wedge_0rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_1rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_0rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_11rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_10rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_9rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_8rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_7rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_6rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_5rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_4rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_3rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_2wedge_2rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_3wedge_7rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_3wedge_6rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_3wedge_5rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_3wedge_4rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_3wedge_3rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_3wedge_2rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_3wedge_1rewardWedgerewardWedgePlaceholder;

        public ContainerNode _circle_3wedge_0rewardWedgerewardWedgePlaceholder;

        /// <summary>
        /// Coin amount texts per wedge; the gem texts further down cover the same wedges.
        /// </summary>
        public BitmapTextNode _circle_1wedge_15rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_14rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_13rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_12rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_11rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_10rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_9rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_8rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_7rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_6rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_5rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_4rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_3rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_2rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_1rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_0rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_1rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_0rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_11rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_10rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_9rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_8rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_7rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_6rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_5rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_4rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_3rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_2wedge_2rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_3wedge_7rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_3wedge_6rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_3wedge_5rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_3wedge_4rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_3wedge_3rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_3wedge_2rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_3wedge_1rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_3wedge_0rewardTxtrewardTxtCoins;

        public BitmapTextNode _circle_1wedge_15rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_14rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_13rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_12rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_11rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_10rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_9rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_8rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_7rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_6rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_5rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_4rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_3rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_2rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_1rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_1wedge_0rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_1rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_0rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_11rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_10rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_9rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_8rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_7rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_6rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_5rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_4rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_3rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_2wedge_2rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_3wedge_7rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_3wedge_6rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_3wedge_5rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_3wedge_4rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_3wedge_3rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_3wedge_2rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_3wedge_1rewardTxtrewardTxtGems;

        public BitmapTextNode _circle_3wedge_0rewardTxtrewardTxtGems;

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers register handlers by adding entries
        /// to it.
        /// </summary>
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }

        /// <summary>
        /// Circle1 to Circle3 give read-only access to the first three circle containers.
        /// </summary>
        public ContainerNode Circle1
        {
            get { return _circle_1; }
        }

        public ContainerNode Circle2
        {
            get { return _circle_2; }
        }

        public ContainerNode Circle3
        {
            get { return _circle_3; }
        }

        public SagaJackpotWheelMiniGamePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Wedge grid and action setup run before the button is wired, so no click can arrive
            // before them.
            InitWedgeContainers();
            InitActions();
            _btn.Clicked += OnPlayClicked;
        }

        /// <summary>
        /// Sends the "four" glow event to the single shared glow node, whichever circle is active.
        /// </summary>
        public void GlowCircleCentre()
        {
            _glowWedge.StateMachine.SendEvent(new ParamEvent<string>(FourthWedgeGlowAction));
        }

        /// <summary>
        /// Targets the reward graphic inside the wedge at row 3, index 0 of the grid; if FindById
        /// yields null or the type has no mapped event, nothing happens.
        /// </summary>
        public void AnimateMainJackpotWin(CommunalJackpotWedgeType wedgeType)
        {
            var wedgeForJackpot = _allWedgesOnCircles[3][MainJackpotWedgeIndex].FindById<ControlNode>(RewardWedgeNodeName);
            SetWedgeStateByJackpotType(wedgeType, wedgeForJackpot);
        }

        private void SetWedgeStateByJackpotType(CommunalJackpotWedgeType wedgeType, ControlNode jackpotNode)
        {
            // Both a missing node and an unmapped type end here silently, so a wrong wedge type
            // shows no animation instead of throwing.
            if (jackpotNode == null || !_jackpotWedgeActions.ContainsKey(wedgeType))
            {
                return;
            }
            jackpotNode.StateMachine.SendEvent(new ParamEvent<string>(_jackpotWedgeActions[wedgeType]));
        }

        public void AnimateCursor(float angle)
        {
            var ticker = DefaultCursorAngle;
            // Offset inside the current slice: each of 16 slices spans 22.5 degrees, so angle 30
            // gives 7.5.
            var nextCursorAngle = angle % (360f / 16);
            // Convert.ToInt32 rounds to nearest (ties to even) instead of truncating, so the
            // number changes at the middle of a slice: 30 / 22.5 = 1.33 gives 1, 40 / 22.5 = 1.78
            // gives 2.
            int nextWedgeNumber = Convert.ToInt32(angle / (360f / 16));
            // A tick happens only when the rounded wedge number changes, so many calls inside the
            // same half-slice span produce one tick.
            if (nextWedgeNumber != _previousWedgeNumber)
            {
                _previousWedgeNumber = nextWedgeNumber;
                // Switches the first circle's sound node off before posting the next tick event
                // from the cycle.
                SoundsC1_Off();
                _soundsC1.PostStateMachineEvent(_tickSoundActions[_currentTickSound]);
                // Advances 0, 1, 2 and wraps back to 0 after MaxTickSoundIndex.
                _currentTickSound = _currentTickSound < MaxTickSoundIndex ? _currentTickSound + 1 : 0;
            }
            // In the first half of a slice (below 11.25 degrees) the ticker leans back by the
            // offset, so angle 30 with offset 7.5 gives a tilt of -7.5; in the second half, such
            // as angle 40 with offset 17.5, it stays at 0.
            if (nextCursorAngle < 360f / 32)
            {
                // For positive angles -offset lies in (-11.25, 0], so the -25 bound is never
                // reached; a negative angle gives a negative remainder under C# %, passes the test
                // above and clamps to 0.
                ticker = MathHelper.Clamp(-nextCursorAngle, MinTickerTilt, MaxTickerTilt);
            }
            // Written on every call, so the ticker snaps back to 0 as soon as the offset leaves
            // the first half of the slice.
            _cursorC1.TransformModel.Angle = ticker;
        }

        /// <summary>
        /// Circle 0 resets the cursor and replays its static and animated states plus the first
        /// glow; circles 1 and 2 only trigger their own glow; any other index does nothing.
        /// </summary>
        private void RunCircleSpecificAnimations(int circleIndex)
        {
            switch (circleIndex)
            {
                case 0:
                    // Reset before the cursor state events so that a tilt left by AnimateCursor
                    // does not remain.
                    _cursorC1.TransformModel.Angle = DefaultCursorAngle;
                    CursorC1_Static();
                    CursorC1_Anim();
                    GlowWedge_One();
                    break;
                case 1:
                    GlowWedge_Two();
                    break;
                case 2:
                    GlowWedge_Tree();
                    break;
            }
        }

        /// <summary>
        /// Both arrays need an entry at circleIndex, and the win's WedgeId must be a valid index
        /// into that circle's Wedges and into the matching grid row; none of this is checked.
        /// </summary>
        public void RunFinalAnimations(bool withAnimation, int circleIndex, CommunalJackpotWinCircleModel[] winCircles,
            CommunalJackpotWheelCircleModel[] wheelCircles)
        {
            // Without animation nothing runs, including the circle-specific animations at the end.
            if (!withAnimation)
            {
                return;
            }

            // Only a won wedge of type JackpotMain gets the arrow animation; other types go
            // straight to the circle-specific step.
            if (wheelCircles[circleIndex].Wedges[winCircles[circleIndex].WedgeId].Type ==
                CommunalJackpotWedgeType.JackpotMain)
            {
                var wedgeForJackpot =
                    _allWedgesOnCircles[circleIndex][winCircles[circleIndex].WedgeId].FindById<ControlNode>(
                        RewardWedgeNodeName);
                // FindById may find no reward node in the wedge; in that case the arrow is skipped
                // but the circle animations still run.
                if (wedgeForJackpot != null)
                {
                    wedgeForJackpot.StateMachine.SendEvent(new ParamEvent<string>(ArrowAnimationActionName));
                }
            }
            // Runs for every animated result, jackpot or not.
            RunCircleSpecificAnimations(circleIndex);
        }

        /// <summary>
        /// winCircleCircleId is used as a dictionary key, not an array index, so ids without a
        /// registered action are ignored.
        /// </summary>
        public void GlowWinWedge(int winCircleCircleId)
        {
            if (_glowCircleActions.ContainsKey(winCircleCircleId))
            {
                _glowCircleActions[winCircleCircleId]();
            }
        }

        /// <summary>
        /// Turns off only the background spin sound; the tick and circle spin sounds are not
        /// touched here.
        /// </summary>
        public void TurnOffSound()
        {
            SoundBg_SpinBgOff();
        }

        /// <summary>
        /// Each of these plays the spin sound on one circle's own sound node.
        /// </summary>
        public void PlaySecondCircleSound()
        {
            SoundsC2_Spin();
        }

        public void PlayThirdCircleSound()
        {
            SoundsC3_Spin();
        }

        /// <summary>
        /// Applies the look registered for the main jackpot type; an unregistered type leaves the
        /// wheel as it is.
        /// </summary>
        public void SetWheelView(CommunalJackpotWedgeType mainJackpotType)
        {
            if (_circleActions.ContainsKey(mainJackpotType))
            {
                _circleActions[mainJackpotType]();
            }
        }
    }
}
