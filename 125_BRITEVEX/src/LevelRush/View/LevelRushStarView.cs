/*
 * A scene-backed star widget for one Level Rush level. InitializeComponents looks up its nodes by
 * id. The constructor body then reads those fields to build a state-to-event table and two
 * parallel arrays pairing the left, big and right pins with their tooltip title texts, so the
 * fields must already be filled when that body runs. The public methods named after a node and an
 * event each post one fixed event to that node's state machine. SetState, ShowTooltipWithData and
 * SetupTooltips choose among these from model data. The info button disables itself when clicked
 * and raises one of two events; SubscribeToInfoClick enables it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.LevelRush.View.Customizer;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Pachinko.API.Tooltip;

namespace BRITEVEX.LevelRush.View
{
    [SceneResource("LevelRush/sceneStar.object", ScreenConstructor.InMemoryAccess, SceneVersion.SD)]
    public class LevelRushStarView : PopupV3<Unit>
    {
        /// <summary>
        /// Maps each star state to the method that posts its visual event. Only Completed, Goal and
        /// Reward are present, so SetState with any other value throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<LevelRushStarState, Action> _starStates;
        /// <summary>
        /// Kept in step with _rewardTooltipTitles: index 0 is the left pin, 1 the big pin and 2 the
        /// right pin. SetupTooltips pairs the two arrays by this shared index.
        /// </summary>
        private readonly IPachinkoPinTooltip[] _rewardTooltips;
        private readonly AbstractTextRendererNode[] _rewardTooltipTitles;

        private LevelRushStarState _state;

        /// <summary>
        /// These node fields are filled by id lookup in InitializeComponents.
        /// </summary>
        public ControlNode _levelStar;
        public ContainerNode _numberLevel;
        public ControlNode _starsTooltips;
        public ControlNode _dimming;
        public BitmapTextNode _txtLevel;
        public BitmapTextNode _txtYourGoalTooltip;
        public ButtonNode _btnTooltipsInfo;
        public BitmapTextNode _txtPrize;
        public WidgetNode _bigSKUsPin;
        public WidgetNode _sKUsPinRight;
        public WidgetNode _sKUsPinLeft;
        public BitmapTextNode _txtJackpotsNumber;
        public ControlNode _tooltipBigPin;
        public ControlNode _tooltipRightPin;
        public ControlNode _tooltipLeftPin;
        public ContainerNode _sKUsPinRightplaceJackpotSKUs;
        public ContainerNode _sKUsPinLeftplaceJackpotSKUs;
        public MultilineBitmapTextNode _txtBigSKUsPinTooltip;
        public MultilineBitmapTextNode _txtRightSKUsPinTooltip;
        public MultilineBitmapTextNode _txtLeftSKUsPinTooltip;

        public LevelRushStarState State => _state;
        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action InfoButtonClicked = () => { };
        public event Action HeatInfoButtonClicked = () => { };

        public LevelRushStarView(ContainerNode node, IHierarchicContentManager contentManager,
            PachinkoPinTooltip.Factory tooltip) : base(node, contentManager)
        {
            _starStates = new Dictionary<LevelRushStarState, Action>
            {
                {LevelRushStarState.Completed, LevelStar_WhiteStar},
                {LevelRushStarState.Goal, LevelStar_PurpleStar},
                {LevelRushStarState.Reward, LevelStar_GoldStar}
            };

            // The order here must match _rewardTooltips below, left, big, right, because
            // SetupTooltips uses one index for both arrays.
            _rewardTooltipTitles = new AbstractTextRendererNode[]
            {
                _txtLeftSKUsPinTooltip,
                _txtBigSKUsPinTooltip,
                _txtRightSKUsPinTooltip
            };

            // Each tooltip is built from a pin widget plus the two methods that post that pin's
            // show and empty events.
            _rewardTooltips = new IPachinkoPinTooltip[]
            {
                tooltip(_sKUsPinLeft, TooltipLeftPin_ShowTooltipLeftPin, TooltipLeftPin_EmptyTooltipLeftPin),
                tooltip(_bigSKUsPin, TooltipBigPin_ShowTooltipBigPin, TooltipBigPin_EmptyTooltipBigPin),
                tooltip(_sKUsPinRight, TooltipRightPin_ShowTooltipRight, TooltipRightPin_EmptyTooltipRight)
            };
        }

        public ControlNode GetDimming()
        {
            return _dimming;
        }

        /// <summary>
        /// Only the show event is posted here; Dimming_EmptyDimming is the method that posts the
        /// empty event.
        /// </summary>
        public void SetDimmingState()
        {
            Dimming_ShowDimming();
        }

        public void SetState(LevelRushStarState state)
        {
            // _state is assigned before the lookup, so an unmapped state throws after _state has
            // already changed.
            _state = state;
            _starStates[state]();
        }
        
        public void SetLevelText(int level)
        {
            // The level is shown with thousands separators through ToCommaSeparatedString.
            _txtLevel.TextLineRenderer.Text = level.ToCommaSeparatedString();
        }

        public void ShowTooltipWithData(PachinkoPossibleRewardModel rewardModel)
        {
            // A coin amount of zero or less hides the prize text rather than showing 0.
            var coinsAmount = rewardModel.TotalCoinsCoinsReward;
            if (coinsAmount > 0)
                _txtPrize.TextLineRenderer.Text = coinsAmount.ToCommaSeparatedString();
            else
                _txtPrize.Visible = false;
            // With jackpot balls, the tooltip switches to the heat layout, fills in the ball
            // count, pin icons and pin texts, and wires the info button to HeatInfoButtonClicked.
            // Without them, the plain layout is used and the button raises InfoButtonClicked.
            if (rewardModel.JackpotBallsReward > 0)
            {
                StarsTooltips_BallinkoHeatTooltip();
                _txtJackpotsNumber.TextRenderer.Text = rewardModel.JackpotBallsReward.ToString();
                SetRewardIcons(rewardModel.MiniJackpotRewardIcons);
                SetupTooltips(rewardModel.RewardPinsTooltipTexts);
                _btnTooltipsInfo.Clicked += OnHeatInfoButtonClicked;
            }
            else
            {
                StarsTooltips_BallinkoTooltip();
                _btnTooltipsInfo.Clicked += OnInfoButtonClicked;
            }
        }

        private void SetRewardIcons(AbstractNode[] icons)
        {
            // Icons are placed only when at least two are given: the first on the left pin and the
            // second on the right. With fewer than two, every node given is disposed rather than
            // placed.
            if (icons.Length >= 2)
            {
                _sKUsPinLeftplaceJackpotSKUs.AddChild(icons[0]);
                _sKUsPinRightplaceJackpotSKUs.AddChild(icons[1]);
            }
            else foreach (var node in icons)
                node.DisposeIfNotNull();
        }

        private void SetupTooltips(string[] tooltipTexts)
        {
            // Only as many texts as there are tooltips are applied. With 3 tooltips and 2 texts,
            // the left and big pins are set and the right pin is left as it was.
            var count = Math.Min(_rewardTooltips.Length, tooltipTexts.Length);
            for (var i = 0; i < count; i++)
            {
                var txt = tooltipTexts[i];
                _rewardTooltipTitles[i].TextRenderer.Text = txt;
                // A null or empty text is still written to the title, but it disables that pin's
                // tooltip.
                if (string.IsNullOrEmpty(txt))
                    _rewardTooltips[i].Disable();
                else
                    _rewardTooltips[i].Enable();
            }
        }

        public void SubscribeToInfoClick()
        {
            // Only clears the Disabled flag; the click handlers themselves are attached in
            // ShowTooltipWithData.
            _btnTooltipsInfo.Disabled = false;
        }

        private void OnInfoButtonClicked()
        {
            // The button is disabled before the event is raised and stays disabled until
            // SubscribeToInfoClick clears the flag.
            _btnTooltipsInfo.Disabled = true;
            InfoButtonClicked();
        }

        private void OnHeatInfoButtonClicked()
        {
            _btnTooltipsInfo.Disabled = true;
            HeatInfoButtonClicked();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both handlers are removed because either branch of ShowTooltipWithData may have
                // attached its own. Tooltips are disposed only when disposing is true.
                _btnTooltipsInfo.Clicked -= OnInfoButtonClicked;
                _btnTooltipsInfo.Clicked -= OnHeatInfoButtonClicked;
                foreach (var tooltip in _rewardTooltips)
                    tooltip.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The methods from here on each send a fixed string event to a node's state machine. Each
        /// string has to match the event name defined in the star scene.
        /// </summary>
        public void LevelStar_PurpleStar()
        {
            _levelStar.PostStateMachineEvent("purpleStar");
        }

        public void LevelStar_WhiteStar()
        {
            _levelStar.PostStateMachineEvent("whiteStar");
        }

        public void LevelStar_GoldStar()
        {
            _levelStar.PostStateMachineEvent("goldStar");
        }

        public void LevelStar_EmptyStar()
        {
            _levelStar.PostStateMachineEvent("emptyStar");
        }

        public void StarsTooltips_EmptyTooltip()
        {
            _starsTooltips.PostStateMachineEvent("emptyTooltip");
        }

        public void StarsTooltips_BallinkoTooltip()
        {
            _starsTooltips.PostStateMachineEvent("ballinkoTooltip");
        }

        public void StarsTooltips_BallinkoHeatTooltip()
        {
            _starsTooltips.PostStateMachineEvent("ballinkoHeatTooltip");
        }

        public void BtnTooltipsInfo_NoSoundHover()
        {
            _btnTooltipsInfo.PostStateMachineEvent("noSoundHover");
        }

        public void BtnTooltipsInfo_YesSoundHover()
        {
            _btnTooltipsInfo.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnTooltipsInfo_Up()
        {
            _btnTooltipsInfo.PostStateMachineEvent("up");
        }

        public void TooltipBigPin_EmptyTooltipBigPin()
        {
            _tooltipBigPin.PostStateMachineEvent("emptyTooltipBigPin");
        }

        public void TooltipBigPin_ShowTooltipBigPin()
        {
            _tooltipBigPin.PostStateMachineEvent("showTooltipBigPin");
        }

        public void TooltipRightPin_EmptyTooltipRight()
        {
            _tooltipRightPin.PostStateMachineEvent("emptyTooltipRight");
        }

        public void TooltipRightPin_ShowTooltipRight()
        {
            _tooltipRightPin.PostStateMachineEvent("showTooltipRight");
        }

        public void TooltipLeftPin_EmptyTooltipLeftPin()
        {
            _tooltipLeftPin.PostStateMachineEvent("emptyTooltipLeftPin");
        }

        public void TooltipLeftPin_ShowTooltipLeftPin()
        {
            _tooltipLeftPin.PostStateMachineEvent("showTooltipLeftPin");
        }

        public void Dimming_EmptyDimming()
        {
            _dimming.PostStateMachineEvent("emptyDimming");
        }

        public void Dimming_ShowDimming()
        {
            _dimming.PostStateMachineEvent("showDimming");
        }

        /// <summary>
        /// Each node is found by id beneath its parent, so parents are resolved before their
        /// children. The two placeJackpotSKUs containers share an id and are told apart only by
        /// searching under different pin widgets.
        /// </summary>
        protected override void InitializeComponents()
        {
            _levelStar = _sceneObject.FindById<ControlNode>("LevelStar");
            _numberLevel = _levelStar.FindById<ContainerNode>("numberLevel");
            _starsTooltips = _levelStar.FindById<ControlNode>("starsTooltips");
            _dimming = _levelStar.FindById<ControlNode>("dimming");
            _txtLevel = _numberLevel.FindById<BitmapTextNode>("txtLevel");
            _txtYourGoalTooltip = _starsTooltips.FindById<BitmapTextNode>("txtYourGoalTooltip");
            _btnTooltipsInfo = _starsTooltips.FindById<ButtonNode>("btnTooltipsInfo");
            _txtPrize = _starsTooltips.FindById<BitmapTextNode>("txtPrize");
            _bigSKUsPin = _starsTooltips.FindById<WidgetNode>("BigSKUsPin");
            _sKUsPinRight = _starsTooltips.FindById<WidgetNode>("SKUsPinRight");
            _sKUsPinLeft = _starsTooltips.FindById<WidgetNode>("SKUsPinLeft");
            _txtJackpotsNumber = _bigSKUsPin.FindById<BitmapTextNode>("txtJackpotsNumber");
            _tooltipBigPin = _bigSKUsPin.FindById<ControlNode>("tooltipBigPin");
            _tooltipRightPin = _sKUsPinRight.FindById<ControlNode>("tooltipRightPin");
            _tooltipLeftPin = _sKUsPinLeft.FindById<ControlNode>("tooltipLeftPin");
            _sKUsPinRightplaceJackpotSKUs = _sKUsPinRight.FindById<ContainerNode>("placeJackpotSKUs");
            _sKUsPinLeftplaceJackpotSKUs = _sKUsPinLeft.FindById<ContainerNode>("placeJackpotSKUs");
            _txtBigSKUsPinTooltip = _tooltipBigPin.FindById<MultilineBitmapTextNode>("txtBigSKUsPinTooltip");
            _txtRightSKUsPinTooltip = _tooltipRightPin.FindById<MultilineBitmapTextNode>("txtRightSKUsPinTooltip");
            _txtLeftSKUsPinTooltip = _tooltipLeftPin.FindById<MultilineBitmapTextNode>("txtLeftSKUsPinTooltip");
            base.InitializeComponents();
        }
    }
}
