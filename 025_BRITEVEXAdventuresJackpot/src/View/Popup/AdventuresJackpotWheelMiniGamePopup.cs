/*
 * Drives the animations and sounds of a wheel mini-game popup built from a scene resource with
 * four concentric circles of wedges, each wedge exposed as scene nodes bound to the public fields
 * below. Outside callers feed it a spin angle through AnimateCursor, which tilts the ticker and
 * plays a rotating tick sound, then call RunFinalAnimations, GlowWinWedge and
 * AnimateMainJackpotWin as each circle settles. These methods share lookup tables
 * (_allWedgesOnCircles, the action dictionaries and _tickSoundActions) that they index without
 * null checks. AnimateCursor also keeps the last slice and tick-sound position between calls, so
 * its results depend on the sequence of angles it has already received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Utilities;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Shared.Common;
using BRITEVEX.AdventuresJackpot.API.Service;
using BRITEVEX.AdventuresJackpot.View.Interface;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.AdventuresJackpot.View.Popup
{
    [SceneResource("Adventures/Popups/QuestJackpot/sceneSlotoQuestJackpot@.object")]
    public partial class AdventuresJackpotWheelMiniGamePopup : PopupV3<Unit>,
        IAdventuresJackpotWheelMiniGamePopup, IPresenterView, ICustomizableViewItem
    {
        /// <summary>
        /// Angle the circle 0 final animation puts the ticker back to before restarting its static
        /// and animated states.
        /// </summary>
        private const float DefaultCursorAngle = 0f;
        /// <summary>
        /// Lower and upper bounds for the ticker tilt; -0f compares equal to 0, so the ticker can
        /// only lean to negative angles or stay upright. With a non-negative spin angle the tilt
        /// never goes below -11.25, so the -25 bound only matters for the range it allows.
        /// </summary>
        private const float MinTickerTilt = -25f;
        private const float MaxTickerTilt = -0f;

        /// <summary>
        /// Column used in the fourth row of _allWedgesOnCircles, where AnimateMainJackpotWin looks
        /// for the main jackpot wedge.
        /// </summary>
        private const int MainJackpotWedgeIndex = 0;
        /// <summary>
        /// Highest index in _tickSoundActions before the tick sound wraps back to 0, so that array
        /// needs at least three entries.
        /// </summary>
        private const int MaxTickSoundIndex = 2;

        private const string CoinsAmountNodeName = "rewardTxtCoins";
        private const string GemsAmountNodeName = "rewardTxtGems";

        /// <summary>
        /// Child id searched for inside a wedge container to reach the node whose state machine
        /// plays the wedge's reward animations.
        /// </summary>
        private const string RewardWedgeNodeName = "rewardWedge";
        private const string RewardWedgeDynamicNodeName = "rewardWedgePlaceholder";
        private const string RewardPlaceHolderActionName = "placeholder_reward";
        private const string RewardTextNode = "rewardTxt";
        private const string TextRewardNodeCoinsActionName = "txtCoins";
        private const string TextRewardNodeGemsActionName = "txtGems";
        /// <summary>
        /// Event sent to a jackpot wedge's state machine when a circle stops on a wedge of type Jp.
        /// </summary>
        private const string ArrowAnimationActionName = "arrow_anim";
        /// <summary>
        /// Event sent to the glow node to light the centre of the wheel.
        /// </summary>
        private const string FourthWedgeGlowAction = "four";

        /// <summary>
        /// Maps a wedge type to the state-machine event played on the main jackpot wedge; a type
        /// with no entry leaves that wedge as it is.
        /// </summary>
        private Dictionary<CommunalJackpotWedgeType, string> _jackpotWedgeActions;
        private Dictionary<CommunalJackpotWedgeType, string> _wedgeActions;

        /// <summary>
        /// Glow actions keyed by the winning circle's id; an id with no entry is skipped by
        /// GlowWinWedge.
        /// </summary>
        private Dictionary<int, Action> _glowCircleActions;
        /// <summary>
        /// View setup actions keyed by a priority value; SetWheelView does nothing for a priority
        /// with no entry.
        /// </summary>
        private Dictionary<int, Action> _circleActions;

        /// <summary>
        /// Event names posted in turn to the first circle's sound node, one per slice crossed by
        /// the cursor.
        /// </summary>
        private string[] _tickSoundActions;

        /// <summary>
        /// Rounded slice index of the last angle seen by AnimateCursor; it starts at 0, so angles
        /// that round to slice 0 at the start of a spin play no tick.
        /// </summary>
        private int _previousWedgeNumber;
        /// <summary>
        /// Index into _tickSoundActions for the next tick; it cycles 0, 1, 2, 0 and so on.
        /// </summary>
        private int _currentTickSound;
        /// <summary>
        /// Handler tables handed out through the properties below; the same instances are returned
        /// each time, so entries added by a caller stay in this view.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers =
            new Dictionary<string, Action<Stream>>();

        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers =
            new Dictionary<string, Action<string>>();

        /// <summary>
        /// Содержит все выигрышные сектора на всех кругах
        /// </summary>
        private ContainerNode[][] _allWedgesOnCircles;

        /// <summary>
        /// Scene nodes bound to these public fields by name. Circle 1 has wedges 0 to 15, circle 2
        /// has 0 to 11, circle 3 has 0 to 7 and circle 4 only wedge 0, and each wedge has reward
        /// wedge, placeholder and coin and gem text nodes under it.
        /// </summary>
        public ContainerNode _slotoQuestJackpot;
        public ContainerNode _bgContainer;
        public ControlNode _wheel;
        public ContainerNode _circle_1;
        public ContainerNode _circle_2;
        public ContainerNode _circle_3;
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
        /// Circle 1 wedges 12 to 15 are bound without the circle prefix, while their reward nodes
        /// below keep the full circle_1 prefix.
        /// </summary>
        public ContainerNode _wedge_15;
        public ContainerNode _wedge_14;
        public ContainerNode _wedge_13;
        public ContainerNode _wedge_12;
        public ControlNode _colorRim;
        public ContainerNode _jp;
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
        /// <summary>
        /// The fourth circle's single wedge has a reward wedge node but no reward text or
        /// placeholder nodes, unlike the wedges of circles 1 to 3.
        /// </summary>
        public ControlNode _circle_4wedge_0rewardWedge;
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
        /// Both events start with an empty delegate, so they can be raised without checking for
        /// subscribers.
        /// </summary>
        public event Action Disposing = delegate { };
        public event Action PlayButtonClicked = delegate { };

        /// <summary>
        /// Both tables are empty until handlers are registered; a key with no handler is simply
        /// absent.
        /// </summary>
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public ContainerNode Circle1 => _circle_1;
        public ContainerNode Circle2 => _circle_2;
        public ContainerNode Circle3 => _circle_3;

        /// <summary>
        /// Reports the current bounding size of the background container, which changes with the
        /// children added by SetBackground.
        /// </summary>
        public Size BackgroundHolderSize => _bgContainer.BoundingRect.Size();

        /// <summary>
        /// Builds the popup from its scene node and content manager, and runs both init methods
        /// before subscribing to the play button, so the click handler is attached only after those
        /// have run.
        /// </summary>
        public AdventuresJackpotWheelMiniGamePopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            InitWedgeContainers();
            InitActions();
            _btn.Clicked += OnPlayClicked;
        }

        /// <summary>
        /// Sends the centre glow event to the glow node's state machine; it can be called whatever
        /// state the wheel is in.
        /// </summary>
        public void GlowCircleCentre()
        {
            _glowWedge.StateMachine.SendEvent(new ParamEvent<string>(FourthWedgeGlowAction));
        }

        /// <summary>
        /// Анимация сектора главного джекпота при выигрыше
        /// </summary>
        /// <param name="wedgeType"></param>
        public void AnimateMainJackpotWin(CommunalJackpotWedgeType wedgeType)
        {
            // Row 3 is the fourth circle, and its wedge 0 is the only wedge bound for that circle.
            var jackpotNode = _allWedgesOnCircles[3][MainJackpotWedgeIndex]
                .FindById<ControlNode>(RewardWedgeNodeName);

            SetWedgeStateByJackpotType(wedgeType, jackpotNode);
        }

        /// <summary>
        /// Plays the state-machine event mapped to the wedge type on the given node, and does
        /// nothing if either lookup fails.
        /// </summary>
        private void SetWedgeStateByJackpotType(CommunalJackpotWedgeType wedgeType, ControlNode jackpotNode)
        {
            // FindById can return no node if the wedge container has no child with that id; the
            // animation is then skipped instead of failing.
            if (jackpotNode == null)
                return;

            // Wedge types without a mapped event are ignored, so an unmapped type leaves the wedge
            // in its current state.
            if (!_jackpotWedgeActions.ContainsKey(wedgeType))
                return;

            jackpotNode.StateMachine.SendEvent(
                new ParamEvent<string>(_jackpotWedgeActions[wedgeType]));
        }

        /// <summary>
        /// Moves the ticker and plays tick sounds for the given spin angle, splitting the wheel
        /// into 22.5-degree slices, sixteen of which make up 360 degrees.
        /// </summary>
        public void AnimateCursor(float angle)
        {
            float newTickerAngle = 0;

            // Angle within the current slice; for a negative angle the C# remainder is negative
            // too, for example -5 % 22.5 gives -5.
            var relativeAngle = angle % 22.5f;
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even number.
            // The slice index therefore changes halfway through a slice: 10 degrees gives 0.44 and
            // slice 0, 12 degrees gives 0.53 and slice 1, and exactly 33.75 gives 1.5 and slice 2.
            var wedgeNumber = Convert.ToInt32(angle / 22.5f);

            // A tick plays only when the rounded slice changes, so repeated calls with angles that
            // round to the same slice stay silent.
            if (wedgeNumber != _previousWedgeNumber)
            {
                _previousWedgeNumber = wedgeNumber;
                // Turns off the current tick sound before posting the next, so ticks from fast
                // spins don't overlap.
                SoundsC1_Off();
                _soundsC1.PostStateMachineEvent(_tickSoundActions[_currentTickSound]);
                // After index 2 the counter wraps to 0, so three ticks in a row use three
                // different sound events.
                _currentTickSound = _currentTickSound < MaxTickSoundIndex ? _currentTickSound + 1 : 0;
            }

            // In the first half of a slice the ticker leans back by the relative angle; from 11.25
            // degrees on it snaps upright, at about the point where the rounding in the slice
            // index moves on and the next tick plays.
            if (relativeAngle < 11.25f)
            {
                // Example: 30 degrees gives a relative angle of 7.5 and a tilt of -7.5. For -5
                // degrees the negated value 5 is clamped down to 0, so negative angles leave the
                // ticker upright.
                newTickerAngle = MathHelper.Clamp(-relativeAngle, MinTickerTilt, MaxTickerTilt);
            }

            // The tilt is reset to 0 on every call that lands in the second half of a slice,
            // because newTickerAngle starts at 0.
            _cursorC1.TransformModel.Angle = newTickerAngle;
        }

        /// <summary>
        /// Plays the ticker and glow animations for the circle that has just stopped; circle 0 also
        /// resets and restarts the ticker.
        /// </summary>
        private void RunCircleSpecificAnimations(int circleIndex)
        {
            switch (circleIndex)
            {
                // Indices other than 0, 1 and 2, including the fourth circle, get no
                // circle-specific animation.
                default:
                    return;

                // The cursor angle is set before the static and animated cursor states are played,
                // so the ticker restarts from upright whatever tilt AnimateCursor left.
                case 0:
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
        /// Анимация всех кругов, со сменой задних экранов и анимацией секторов
        /// </summary>
        /// <param name="withAnimation"></param>
        /// <param name="circleIndex"></param>
        /// <param name="winCircles"></param>
        /// <param name="wheelCircles"></param>
        public void RunFinalAnimations(
            bool withAnimation,
            int circleIndex,
            CommunalJackpotWinCircleModel[] winCircles,
            CommunalJackpotWheelCircleModel[] wheelCircles)
        {
            // When animations are off nothing runs at all, including the circle-specific glow and
            // cursor animations.
            if (!withAnimation)
                return;

            // The win model's WedgeId picks the wedge in the wheel model; an id outside the
            // circle's wedges throws instead of being skipped.
            var wedgeType = wheelCircles[circleIndex].Wedges[winCircles[circleIndex].WedgeId].Type;

            if (wedgeType == CommunalJackpotWedgeType.Jp)
            {
                // The same WedgeId indexes the scene wedge row, so only Jp wedges look up and
                // animate their reward node, and a missing node is skipped.
                var jackpotNode = _allWedgesOnCircles[circleIndex][winCircles[circleIndex].WedgeId]
                    .FindById<ControlNode>(RewardWedgeNodeName);

                if (jackpotNode != null)
                {
                    jackpotNode.StateMachine.SendEvent(new ParamEvent<string>(ArrowAnimationActionName));
                }
            }

            // Runs after the jackpot arrow event, so circles that stop on a Jp wedge get both the
            // arrow and their glow animation.
            RunCircleSpecificAnimations(circleIndex);
        }

        /// <summary>
        /// Runs the glow action registered for the winning circle's id; unknown ids are ignored.
        /// </summary>
        public void GlowWinWedge(int winCircleCircleId)
        {
            if (_glowCircleActions.ContainsKey(winCircleCircleId))
            {
                _glowCircleActions[winCircleCircleId]();
            }
        }

        /// <summary>
        /// Stops only the background spin sound; the tick and circle sound nodes are not changed
        /// here.
        /// </summary>
        public void TurnOffSound()
        {
            SoundBg_SpinBgOff();
        }

        /// <summary>
        /// Adds the image as another child of the background container and removes nothing, so each
        /// call adds one more layer and can change BackgroundHolderSize.
        /// </summary>
        public void SetBackground(ContainerNode backgroundImage)
        {
            _bgContainer.AddChild(backgroundImage);
        }

        /// <summary>
        /// Starts the spin sound of the second circle.
        /// </summary>
        public void PlaySecondCircleSound()
        {
            SoundsC2_Spin();
        }

        /// <summary>
        /// Starts the spin sound of the third circle.
        /// </summary>
        public void PlayThirdCircleSound()
        {
            SoundsC3_Spin();
        }

        /// <summary>
        /// Applies the wheel layout registered for the given priority; a priority with no entry
        /// leaves the wheel unchanged.
        /// </summary>
        public void SetWheelView(int priority)
        {
            if (_circleActions.ContainsKey(priority))
            {
                _circleActions[priority]();
            }
        }
    }
}
