/*
 * Runs the Level Rush popup: star views on a progress bar, a countdown, a target level and, in
 * two-page mode, buttons that scroll between progress pages. SetState, SetTwoPages, AddStars,
 * SetProgress, SetTexts and SetTimer configure it. OnShow then plays a dimming tutorial on the
 * last reward star or shows the pages at once, and raises PopupOpened. _hasTwoPages decides which
 * bar and star container later calls write to, so SetTwoPages must come before AddStars and
 * SetProgress. It also serves the pachinko tooltip strings from the scene's text nodes.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext.Utils;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.Presenter;
using BRITEVEX.LevelRush.View.Customizer;
using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Presenters.Presenter;
using SF.Common;
using SF.Common.UI;
using System.Linq;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.LevelRush.View
{
    [SceneResource("LevelRush/sceneLevelRush@.object")]
    public partial class LevelRushPopup : PopupV3<Unit>, ILevelRushAutoClosable, IPresenterView, IPachinkoTextProvider
    {
        /// <summary>
        /// Initialized with empty lambdas so the popup can raise them without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action InfoButtonClicked = () => { };
        public event Action HeatInfoButtonClicked = () => { };
        public event Action Disposing = () => { };
        public event Action PopupOpened = () => { };

        /// <summary>
        /// Width of whichever star container is active for the current page mode.
        /// </summary>
        public int StarsContainerWidth => StarsContainer.BoundingRect.Width;

        private readonly GameTimer _gameTimer;
        private readonly List<LevelRushStarView> _stars = new List<LevelRushStarView>();
        private readonly IPluralTextResolver _textResolver;

        /// <summary>
        /// Seconds left, decreased by one on each timer tick.
        /// </summary>
        private double _secondsToExpiration;
        private bool _hasTwoPages;
        private LevelRushInfoPopupState _state;

        private ContainerNode StarsContainer
        {
            get { return _hasTwoPages ? _placeStars : _placeStarsForOnePage; }
        }

        private ProgressBarNode Progress
        {
            get { return _hasTwoPages ? _progress : _progressForOnePage; }
        }

        /// <summary>
        /// The last star in Reward state, searched afresh on every read; with no such star it is
        /// null, and OnShow, ShowTutorial and Dispose then skip their star handling.
        /// </summary>
        public LevelRushStarView StarWithTooltip =>
            _stars.LastOrDefault(s => s.State == LevelRushStarState.Reward);

        public LevelRushPopup(ContainerNode node, IHierarchicContentManager contentManager,
                              IPluralTextResolver textResolver) : base(node, contentManager)
        {
            // A single-run timer that UpdateTimeLeft re-arms on each tick; it stays stopped until
            // SetTimer starts it.
            _gameTimer = new GameTimer(1000, GameTimer.TimerMode.SingleRunTimer);
            _gameTimer.Stop();
            _gameTimer.Elapsed += UpdateTimeLeft;

            // Both page buttons start hidden; only SetTwoPages shows the You-are-here button
            // again.
            _btnYouAreHere.Hidden = true;
            _btnYourGoal.Hidden = true;
            HandleCloseButton(_btnClose);
            _textResolver = textResolver;
        }

        public override void OnShow()
        {
            if (StarWithTooltip != null)
            {
                StarWithTooltip.InfoButtonClicked += OnInfoButtonClicked;
                StarWithTooltip.HeatInfoButtonClicked += OnHeatInfoButtonClicked;
            }

            // On first entry the page scroll waits until the tutorial dimming has finished; in any
            // other state it starts at once.
            if (_state == LevelRushInfoPopupState.FirstEnter)
                ShowTutorial();
            else
                ShowPages();

            PopupOpened();
        }

        /// <summary>
        /// Each star goes into the container chosen by _hasTwoPages at the time of this call and is
        /// also kept in _stars, which StarWithTooltip searches.
        /// </summary>
        public void AddStars(List<LevelRushStarView> stars)
        {
            foreach (var s in stars)
            {
                StarsContainer.AddChild(s);
                _stars.Add(s);
            }
        }

        public void EnableInfoBtn()
        {
            StarWithTooltip?.SubscribeToInfoClick();
        }

        public void SetState(LevelRushInfoPopupState state)
        {
            _state = state;
        }

        /// <summary>
        /// Switches to the two-page layout, wires the page buttons and hooks the scroll animation
        /// events, so that the buttons hide while scrolling and reappear when an animation ends.
        /// The final secondScreen event sets the scroll to the second page, and ShowPages later
        /// posts showFirstScreen.
        /// </summary>
        public void SetTwoPages()
        {
            _hasTwoPages = true;

            _btnYouAreHere.Clicked += OnPreviousBtnClicked;
            _btnYourGoal.Clicked += OnNextBtnClicked;

            _btnYouAreHere.Hidden = false;

            _progressScroll.EventFilters.Add(new EventFilterByEventName("StartedScrollAnimation",
                                                                        () => { StartAnimationStarted(); }));
            _progressScroll.EventFilters.Add(new EventFilterByEventName("ShowedBtnYourGoal",
                                                                        () => { AnimationToStartFinished(); }));
            _progressScroll.EventFilters.Add(new EventFilterByEventName("ShowedBtnYouAreHere",
                                                                        () => { AnimationToEndFinished(); }));

            ProgressScroll_SecondScreen();
        }

        public void SetTexts(int level)
        {
            _txtReachLevel.TextLineRenderer.Text = level.ToCommaSeparatedString();
        }

        /// <summary>
        /// Example: 3725 seconds renders as 01:02:05. The hh specifier shows only the hours within
        /// a day, so 90000 seconds renders as 01:00:00.
        /// </summary>
        public void SetTimer(double expirationSec)
        {
            _secondsToExpiration = expirationSec;
            _gameTimer.Start();

            TimeSpan ts = TimeSpan.FromSeconds(_secondsToExpiration);
            _txtTimer.TextLineRenderer.Text = ts.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// Writes to the bar chosen by _hasTwoPages at the time of the call.
        /// </summary>
        public void SetProgress(float progress)
        {
            Progress.Numeric.Value = progress;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();

                _gameTimer.Stop();
                _gameTimer.Elapsed -= UpdateTimeLeft;

                _btnYouAreHere.Clicked -= OnPreviousBtnClicked;
                _btnYourGoal.Clicked -= OnNextBtnClicked;

                if (StarWithTooltip != null)
                {
                    StarWithTooltip.InfoButtonClicked -= OnInfoButtonClicked;
                    StarWithTooltip.HeatInfoButtonClicked -= OnHeatInfoButtonClicked;
                }
            }

            base.Dispose(disposing);
        }

        private void ShowTutorial()
        {
            // The previous-page button stays disabled while the dimming plays; ShowPages enables
            // it again in two-page mode.
            _btnYouAreHere.Disabled = true;

            if (StarWithTooltip != null)
            {
                // ShowPages runs only when the dimming node raises DimmingFinished; without a
                // reward star there is nothing to dim, so the pages show at once.
                StarWithTooltip.GetDimming()
                               .EventFilters
                               .Add(new EventFilterByEventName("DimmingFinished",
                                                               () => { ShowPages(); }));

                StarWithTooltip.SetDimmingState();
            }
            else
            {
                ShowPages();
            }
        }

        private void ShowPages()
        {
            // In one-page mode there is no scroll to start, so nothing happens here.
            if (_hasTwoPages)
            {
                _btnYouAreHere.Disabled = false;
                ProgressScroll_ShowFirstScreen();
            }
        }

        /// <summary>
        /// The timer is re-armed here each second; the countdown stops once the remaining time
        /// reaches zero or less, and the text then shows 00:00:00.
        /// </summary>
        private void UpdateTimeLeft()
        {
            // Because the value drops before it is formatted, the first tick after SetTimer(10)
            // shows 00:00:09.
            _secondsToExpiration--;

            TimeSpan ts = TimeSpan.FromSeconds(_secondsToExpiration);
            if (ts <= TimeSpan.Zero)
                _gameTimer.Stop();
            else
                _gameTimer.Start();
            _txtTimer.TextLineRenderer.Text = ts.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// The clicked button hides during the scroll; a scroll-event filter added in SetTwoPages
        /// unhides a button when the animation ends.
        /// </summary>
        private void OnNextBtnClicked()
        {
            _btnYourGoal.Hidden = true;
            ProgressScroll_FirstToSecondScreen();
        }

        private void OnPreviousBtnClicked()
        {
            _btnYouAreHere.Hidden = true;
            ProgressScroll_SecondToFirstScreen();
        }

        private void StartAnimationStarted()
        {
            _btnYouAreHere.Hidden = true;
        }

        private void AnimationToStartFinished()
        {
            _btnYourGoal.Hidden = false;
        }

        private void AnimationToEndFinished()
        {
            _btnYouAreHere.Hidden = false;
        }

        private void OnInfoButtonClicked()
        {
            InfoButtonClicked();
        }

        private void OnHeatInfoButtonClicked()
        {
            HeatInfoButtonClicked();
        }

        public void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Resolves the plural-form template from the txtTooltip_gems_ nodes for the amount and
        /// fills its first format item with the shortened amount. The other six methods below
        /// follow the same pattern with their own node set, and the integer ones insert plain
        /// ToString text.
        /// </summary>
        public string TooltipTextGems(double amount) =>
            string.Format(_textResolver.InitFromArt(this, "txtTooltip_gems_{0}").Resolve(amount),
                amount.ToShortenedString(4, "#,0"));
        public string TooltipTextCards(int amount) =>
            string.Format(_textResolver.InitFromArt(this, "txtTooltip_cards_{0}").Resolve(amount),
                amount.ToString());
        public string TooltipTextBalls(int amount) =>
            string.Format(_textResolver.InitFromArt(this, "txtTooltip_balls_{0}").Resolve(amount),
                amount.ToString());
        public string TooltipTextCoins(double amount) =>
            string.Format(_textResolver.InitFromArt(this, "txtTooltip_coins_{0}").Resolve(amount),
                amount.ToShortenedString(4, "#,0"));

        public string TooltipFormatterDays(int amount) =>
            string.Format(_textResolver.InitFromArt(this, "txtTooltip_Days_{0}").Resolve(amount),
                amount.ToString());
        public string TooltipFormatterHours(int amount) =>
            string.Format(_textResolver.InitFromArt(this, "txtTooltip_Hours_{0}").Resolve(amount),
                amount.ToString());
        public string TooltipFormatterMinutes(int amount) =>
            string.Format(_textResolver.InitFromArt(this, "txtTooltip_Minutes_{0}").Resolve(amount),
                amount.ToString());

        /// <summary>
        /// Single-form tooltips return the getters in LevelRushPopup.TextProperties.cs, so each
        /// read gives the node's current text.
        /// </summary>
        public string TooltipJpAndBalls => TxtTooltipJackpotAddBallsText;
        public string TooltipBonanza => TxtTooltipMegaBonanzaText;
        public string TooltipLevelBoom => TxtTooltipLevelBoomText;
        public string TooltipStarDice => TxtTooltipStarDiceText;
        public string TooltipSicBo => TxtTooltipSicBoText;
        public string TooltipWildCard => TxtTooltipWildCardText;
        public string TooltipSkuWon => TxtTooltipSkuWonText;

        public string TooltipTemplateBooster => TxtTooltipBoostersText;
        /// <summary>
        /// The gem, card, ball and coin templates return the many form rather than a form chosen by
        /// amount.
        /// </summary>
        public string TooltipTemplateGems => TxtTooltipGemsManyText;
        public string TooltipTemplateCards => TxtTooltipCardsManyText;
        public string TooltipTemplateGameMania => TxtTooltipGameManiaText;
        public string TooltipTemplateGameManiaNoName => TxtTooltipGameManiaNoNameText;
        public string TooltipTemplateMiniGame => TxtTooltipMiniGameText;
        public string TooltipTemplateBalls => TxtTooltipBallsManyText;
        public string TooltipTemplateHits => TxtTooltipHitsText;
        public string TooltipTemplateCoins => TxtTooltipCoinsManyText;

        public string TooltipPiggy => TxtTooltipPiggyText;
        public string TooltipLionMiniGame => TxtTooltipLionMiniGameText;
    }
}
