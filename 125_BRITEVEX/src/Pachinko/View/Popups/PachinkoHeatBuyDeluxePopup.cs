/*
 * Runs a purchase popup scene: InitializeComponents finds every node by id, and then the
 * constructor wires the close button and the two price buttons, builds left/right arrays for the
 * two side pins, and registers a "startProgressAnim" handler on each of the three pins. The owner
 * fills the popup through the Set* methods. SetJackpotProgress and SetSkuProgress create the
 * progress animators that those pin handlers later start with FramePulse, so they must run before
 * the scene posts the event. Tooltip members read strings from text nodes under the texts
 * container, and the counted ones pick a variant through the plural text resolver. Buy clicks go
 * out with the PACHINKO_HEAT_BUY_DELUXE source, and Dispose detaches the button handlers and
 * disposes the animators.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.Pachinko.View.Popups
{
    /// <summary>
    /// The attribute binds this class to a V3 scene resource with the inherited screen name. The
    /// class fills that scene's price buttons, pins and progress bars, and serves its tooltip
    /// strings through IPachinkoTextProvider.
    /// </summary>
    [SceneResource(
        "PachinkoWinPopups/sceneBallinkoHeatPopup@.object",
        ScreenConstructor.InheritedName,
        ContentSystem.Scenes.SceneVersion.V3)]
    public class PachinkoHeatBuyDeluxePopup : PachinkoBuyDeluxePopupBase, IPachinkoTextProvider
    {
        /// <summary>
        /// A fixed popup name that is the same for every instance. Nothing in this class reads it.
        /// </summary>
        public const string PopupName = "BallinkoHeatBuyDeluxePopup";
        
        /// <summary>
        /// Root control of the popup under the scene object. Most other nodes are searched inside
        /// it, and its state machine receives the showBallinkoHeat, showBallinkoHeatVip,
        /// showBallinkoHeatInnerCircle and emptyBallinkoHeat events.
        /// </summary>
        public ControlNode _ballinkoHeatPopUp;
        public MultilineBitmapTextNode _txtTooltip;
        /// <summary>
        /// Container holding the tooltip text nodes. InitializeComponents searches every
        /// _txtTooltip_* field except _txtTooltip inside this node, so moving a tooltip node out of
        /// it leaves that field without its node.
        /// </summary>
        public ControlNode _texts;
        public ButtonNode _btnClose;
        /// <summary>
        /// The three pins each have their own progress bar, markers place and progress-saved texts.
        /// The constructor attaches a startProgressAnim filter to each pin, so a pin's own state
        /// machine decides when its bar starts animating.
        /// </summary>
        public ControlNode _bigSKUsPin;
        public ControlNode _leftSKUsPin;
        public ControlNode _rightSKUsPin;
        /// <summary>
        /// Four controls that are driven only through their Balls_N_Show and Balls_N_Idle methods.
        /// They are declared in the order 1, 3, 0, 2, and no code here relies on that order.
        /// </summary>
        public ControlNode _balls_1;
        public ControlNode _balls_3;
        public ControlNode _balls_0;
        public ControlNode _balls_2;
        public BitmapTextNode _txtContinuePlaying;
        public BitmapTextNode _txtBalls;
        /// <summary>
        /// These two are alternative buy buttons, and each has its own txtPrice child. SetBuyButton
        /// shows exactly one of them, and both raise the same buy event, so it does not matter
        /// which one the user sees.
        /// </summary>
        public ButtonNode _btnPrice;
        public ButtonNode _btnPriceSb;
        public ControlNode _extraBenefitsBoxContainer;
        /// <summary>
        /// The tooltip strings are stored as scene text nodes. The getter properties below read
        /// their displayed text on demand rather than caching it.
        /// </summary>
        public MultilineBitmapTextNode _txtTooltip_piggy;
        /// <summary>
        /// Each counted tooltip (hours, days, minutes, gems, coins, cards, balls) has six nodes
        /// with the suffixes zero, one, two, few, many and other. These suffixes match the "{0}"
        /// slot in the patterns that the Tooltip* methods pass to InitFromArt, so node ids and
        /// patterns have to change together.
        /// </summary>
        public BitmapTextNode _txtTooltip_Hours_one;
        public BitmapTextNode _txtTooltip_Hours_other;
        public BitmapTextNode _txtTooltip_Hours_many;
        public BitmapTextNode _txtTooltip_Hours_few;
        public BitmapTextNode _txtTooltip_Hours_two;
        public BitmapTextNode _txtTooltip_Hours_zero;
        public BitmapTextNode _txtTooltip_Days_one;
        public BitmapTextNode _txtTooltip_Days_other;
        public BitmapTextNode _txtTooltip_Days_many;
        public BitmapTextNode _txtTooltip_Days_few;
        public BitmapTextNode _txtTooltip_Days_two;
        public BitmapTextNode _txtTooltip_Days_zero;
        public BitmapTextNode _txtTooltip_Minutes_one;
        public BitmapTextNode _txtTooltip_Minutes_other;
        public BitmapTextNode _txtTooltip_Minutes_many;
        public BitmapTextNode _txtTooltip_Minutes_few;
        public BitmapTextNode _txtTooltip_Minutes_two;
        public BitmapTextNode _txtTooltip_Minutes_zero;
        public MultilineBitmapTextNode _txtTooltip_lionMiniGame;
        public MultilineBitmapTextNode _txtTooltip_megaBonanza;
        public MultilineBitmapTextNode _txtTooltip_levelBoom;
        public MultilineBitmapTextNode _txtTooltip_starDice;
        public MultilineBitmapTextNode _txtTooltip_wildCard;
        public MultilineBitmapTextNode _txtTooltip_skuWon;
        public MultilineBitmapTextNode _txtTooltip_sicBo;
        public MultilineBitmapTextNode _txtTooltip_playDeluxeNewPrize;
        public MultilineBitmapTextNode _txtTooltip_miniGame;
        public MultilineBitmapTextNode _txtTooltip_jackpotAddBalls;
        public MultilineBitmapTextNode _txtTooltip_hits;
        public BitmapTextNode _txtTooltip_gems_one;
        public BitmapTextNode _txtTooltip_gems_other;
        public BitmapTextNode _txtTooltip_gems_many;
        public BitmapTextNode _txtTooltip_gems_few;
        public BitmapTextNode _txtTooltip_gems_two;
        public BitmapTextNode _txtTooltip_gems_zero;
        public MultilineBitmapTextNode _txtTooltip_gameManiaNoName;
        public MultilineBitmapTextNode _txtTooltip_gameMania;
        public BitmapTextNode _txtTooltip_coins_one;
        public BitmapTextNode _txtTooltip_coins_other;
        public BitmapTextNode _txtTooltip_coins_many;
        public BitmapTextNode _txtTooltip_coins_few;
        public BitmapTextNode _txtTooltip_coins_two;
        public BitmapTextNode _txtTooltip_coins_zero;
        public BitmapTextNode _txtTooltip_cards_one;
        public BitmapTextNode _txtTooltip_cards_other;
        public BitmapTextNode _txtTooltip_cards_many;
        public BitmapTextNode _txtTooltip_cards_few;
        public BitmapTextNode _txtTooltip_cards_two;
        public BitmapTextNode _txtTooltip_cards_zero;
        public MultilineBitmapTextNode _txtTooltip_boosters;
        public BitmapTextNode _txtTooltip_balls_one;
        public BitmapTextNode _txtTooltip_balls_other;
        public BitmapTextNode _txtTooltip_balls_many;
        public BitmapTextNode _txtTooltip_balls_few;
        public BitmapTextNode _txtTooltip_balls_two;
        public BitmapTextNode _txtTooltip_balls_zero;
        /// <summary>
        /// Container with id "texts" inside the big pin. It is a different node from _texts because
        /// the search is scoped to _bigSKUsPin, and it holds the txtNumberExtraBalls_* variants.
        /// </summary>
        public ContainerNode _bigSKUsPintexts;
        /// <summary>
        /// Receives the formatted extra-balls sentence from SetJackpotBallsAmount. Its TextRenderer
        /// is overwritten on each call.
        /// </summary>
        public MultilineBitmapTextNode _txtNumberExtraBalls;
        /// <summary>
        /// Info texts of the left and right pins. The constructor puts them into _skuPinTexts at
        /// indices 0 and 1 for SetSkuText.
        /// </summary>
        public MultilineBitmapTextNode _txtLeftJackpotInfo;
        public MultilineBitmapTextNode _txtRightJackpotInfo;
        public ContainerNode _extraBenefitsBox;
        /// <summary>
        /// One progress bar per pin. Each bar is handed to the animator created for that pin, and
        /// the big one is used only by SetJackpotProgress.
        /// </summary>
        public ProgressBarNode _bigSKUsPinprogress;
        public ProgressBarNode _leftSKUsPinprogress;
        public ProgressBarNode _rightSKUsPinprogress;
        /// <summary>
        /// Parents that receive the marker nodes passed to the progress setters. The markers are
        /// added as children, so repeated calls add more markers instead of replacing the old ones.
        /// </summary>
        public ContainerNode _bigSKUsPinmarkersPlace;
        public ContainerNode _leftSKUsPinmarkersPlace;
        public ContainerNode _rightSKUsPinmarkersPlace;
        /// <summary>
        /// When a pin gets no positive progress, the displayed text of its _BIGGER_PRIZE sibling is
        /// copied into this txtProgressSaved node. The sibling acts as a source string, not as
        /// shown content.
        /// </summary>
        public MultilineBitmapTextNode _bigSKUsPintxtProgressSaved;
        public MultilineBitmapTextNode _leftSKUsPintxtProgressSaved;
        public MultilineBitmapTextNode _rightSKUsPintxtProgressSaved;
        public MultilineBitmapTextNode _bigSKUsPintxtProgressSaved_BIGGER_PRIZE;
        public MultilineBitmapTextNode _leftSKUsPintxtProgressSaved_BIGGER_PRIZE;
        public MultilineBitmapTextNode _rightSKUsPintxtProgressSaved_BIGGER_PRIZE;
        /// <summary>
        /// Holders for icons added through SetSkuIcon, with left at index 0 and right at index 1 of
        /// _skuIconHolders.
        /// </summary>
        public ContainerNode _leftSKUsPinplaceJackpotSKUs;
        public ContainerNode _rightSKUsPinplaceJackpotSKUs;
        /// <summary>
        /// Price labels inside _btnPrice and _btnPriceSb. SetPrice writes the same formatted string
        /// to both.
        /// </summary>
        public BitmapTextNode _btnPricetxtPrice;
        public BitmapTextNode _btnPriceSbtxtPrice;
        /// <summary>
        /// Source strings for SetJackpotBallsAmount. The resolver pattern "txtNumberExtraBalls_{0}"
        /// lines up with these suffixed ids.
        /// </summary>
        public BitmapTextNode _txtNumberExtraBalls_other;
        public BitmapTextNode _txtNumberExtraBalls_many;
        public BitmapTextNode _txtNumberExtraBalls_few;
        public BitmapTextNode _txtNumberExtraBalls_two;
        public BitmapTextNode _txtNumberExtraBalls_zero;
        public BitmapTextNode _txtNumberExtraBalls_one;

        /// <summary>
        /// Exposes the extra-benefits container to the base class as the abstract slot it declares.
        /// The getter returns the node that InitializeComponents found by id.
        /// </summary>
        public override ControlNode ExtraBenefitsBoxContainer
        {
            get
            {
                return this._extraBenefitsBoxContainer;
            }
        }

        /// <summary>
        /// Index 0 is the left pin and index 1 the right pin, which gives a length of 2.
        /// SkuIconsAmount reports that length, and it is the valid counter range for SetSkuIcon.
        /// </summary>
        private readonly ContainerNode[] _skuIconHolders;
        /// <summary>
        /// Parallel to _skuIconHolders, with the same left/right indices. SetSkuProgress adds the
        /// markers for a given counter here.
        /// </summary>
        private readonly ContainerNode[] _progressHolders;
        /// <summary>
        /// Parallel to _progressHolders. SetSkuProgress passes the bar at the same counter to the
        /// animator it creates.
        /// </summary>
        private readonly ProgressBarNode[] _progressBarNodes;
        /// <summary>
        /// Not used directly here. It is forwarded to every PachinkoBuyPopupProgressAnimator that
        /// the progress setters build.
        /// </summary>
        private readonly IProgressAnimatorFactory _animatorFactory;
        /// <summary>
        /// Shared by SetJackpotBallsAmount and all Tooltip* formatting methods. Each call calls
        /// InitFromArt on this popup with its own pattern.
        /// </summary>
        private readonly IPluralTextResolver _textResolver;

        /// <summary>
        /// The filters are kept in fields so that each start handler can remove its own filter from
        /// its pin when the event first arrives.
        /// </summary>
        private readonly EventFilterByEventName _bigProgressEvent;
        private readonly EventFilterByEventName _leftProgressEvent;
        private readonly EventFilterByEventName _rightProgressEvent;

        /// <summary>
        /// The left and right pin info texts, typed as the common text-renderer base so that
        /// SetSkuText can index them.
        /// </summary>
        private readonly AbstractTextRendererNode[] _skuPinTexts;

        /// <summary>
        /// These stay null unless the matching progress setter ran with progress &gt; 0. The start
        /// handlers and Dispose both allow for null.
        /// </summary>
        private PachinkoBuyPopupProgressAnimator _bigProgressAnimator;
        private PachinkoBuyPopupProgressAnimator _leftProgressAnimator;
        private PachinkoBuyPopupProgressAnimator _rightProgressAnimator;

        /// <summary>
        /// Always 2 here, because _skuIconHolders is built from exactly the left and right holders.
        /// </summary>
        public int SkuIconsAmount
        {
            get
            {
                return this._skuIconHolders.Length;
            }
        }

        /// <summary>
        /// The body reads node fields such as _btnClose and _bigSKUsPin, which only
        /// InitializeComponents assigns. They must already be set when this body runs, which in C#
        /// means during the base constructor call; otherwise the first += throws
        /// NullReferenceException.
        /// </summary>
        public PachinkoHeatBuyDeluxePopup(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IProgressAnimatorFactory animatorFactory,
            IPluralTextResolver textResolver,
            ICurrencyFormatter currencyFormatter)
            : base(node, contentManager, currencyFormatter)
        {
            this._animatorFactory = animatorFactory;
            this._textResolver = textResolver;
            // The same three handlers are removed in Dispose, so any handler added here needs a
            // matching removal there.
            this._btnClose.Clicked += this.ClosePopupEvent;
            // Both price buttons route to one handler, so the reported transaction source is the
            // same whichever button is visible.
            this._btnPrice.Clicked += this.OnBuyClicked;
            this._btnPriceSb.Clicked += this.OnBuyClicked;

            // The arrays take references to the pin nodes as they are at construction. A later
            // reassignment of the public node fields does not change what these arrays point to.
            this._skuIconHolders = new[]
                                       {
                                           this._leftSKUsPinplaceJackpotSKUs,
                                           this._rightSKUsPinplaceJackpotSKUs
                                       };
            this._progressHolders = new[]
                                        {
                                            this._leftSKUsPinmarkersPlace,
                                            this._rightSKUsPinmarkersPlace
                                        };
            this._progressBarNodes = new[]
                                         {
                                             this._leftSKUsPinprogress,
                                             this._rightSKUsPinprogress
                                         };

            // Each pin has its own filter and handler for the same "startProgressAnim" event name,
            // so every pin starts only its own animator.
            this._bigProgressEvent = new EventFilterByEventName(
                "startProgressAnim", this.OnStartBigJackpotProgress);
            this._bigSKUsPin.EventFilters.Add(this._bigProgressEvent);

            this._leftProgressEvent = new EventFilterByEventName(
                "startProgressAnim", this.OnStartLeftJackpotProgress);
            this._leftSKUsPin.EventFilters.Add(this._leftProgressEvent);
            
            this._rightProgressEvent = new EventFilterByEventName(
                "startProgressAnim", this.OnStartRightJackpotProgress);
            this._rightSKUsPin.EventFilters.Add(this._rightProgressEvent);

            // The order matches _skuIconHolders: index 0 left, index 1 right.
            this._skuPinTexts = new AbstractTextRendererNode[]
                                    {
                                        this._txtLeftJackpotInfo,
                                        this._txtRightJackpotInfo
                                    };
        }

        /// <summary>
        /// Formats the price once with the currency formatter and writes it to both buttons, so the
        /// result stays correct whichever button SetBuyButton shows later.
        /// </summary>
        public override void SetPrice(PaymentPageTemplateOptionModel paymentOption)
        {
            var formattedPrice = this._currencyFormatter.FormatCostWithSign(paymentOption);

            this._btnPricetxtPrice.TextLineRenderer.Text = formattedPrice;
            this._btnPriceSbtxtPrice.TextLineRenderer.Text = formattedPrice;
        }

        /// <summary>
        /// Sets Visible and Hidden together for each button. With true, _btnPrice becomes Visible
        /// false and Hidden true, and _btnPriceSb becomes Visible true and Hidden false; false
        /// gives the reverse.
        /// </summary>
        public override void SetBuyButton(bool canBePurchaseWithSlotoBucks)
        {
            this._btnPrice.Visible = !canBePurchaseWithSlotoBucks;
            this._btnPrice.Hidden = canBePurchaseWithSlotoBucks;
            this._btnPriceSb.Visible = canBePurchaseWithSlotoBucks;
            this._btnPriceSb.Hidden = !canBePurchaseWithSlotoBucks;
        }

        /// <summary>
        /// Writes the ball count through TextRenderer and then posts showBallinkoHeatVip to the
        /// popup's state machine.
        /// </summary>
        public override void SetPrasUI(int balls)
        {
            this._txtBalls.TextRenderer.Text = balls.ToStringFast();
            this.BallinkoHeatPopUp_ShowBallinkoHeatVip();
        }

        /// <summary>
        /// Same as SetPrasUI, except that it writes through TextLineRenderer and posts
        /// showBallinkoHeatInnerCircle.
        /// </summary>
        public override void SetInnerCirclePrasUI(int balls)
        {
            this._txtBalls.TextLineRenderer.Text = balls.ToStringFast();
            this.BallinkoHeatPopUp_ShowBallinkoHeatInnerCircle();
        }

        /// <summary>
        /// Resolve(amount) returns a format string chosen for this amount, and its {0} is then
        /// filled with the same amount. For amount 3 and a template such as "{0} extra balls", the
        /// label reads "3 extra balls".
        /// </summary>
        public void SetJackpotBallsAmount(int amount)
        {
            var resolver = this._textResolver.InitFromArt(this, "txtNumberExtraBalls_{0}");

            this._txtNumberExtraBalls.TextRenderer.Text =
                string.Format(resolver.Resolve(amount), amount);
        }

        /// <summary>
        /// counter must be 0 (left) or 1 (right). Any other value indexes _skuIconHolders out of
        /// range. The icon node becomes a child of the holder.
        /// </summary>
        public void SetSkuIcon(AbstractNode icon, int counter)
        {
            this._skuIconHolders[counter].AddChild(icon);
        }

        /// <summary>
        /// Index 0 writes the left info text and 1 the right. An index of 2 or more fails the
        /// length check and is ignored, and callers must not pass a negative index.
        /// </summary>
        public void SetSkuText(string text, int index)
        {
            if (this._skuPinTexts.Length > index)
            {
                this._skuPinTexts[index].TextRenderer.Text = text;
            }
        }

        /// <summary>
        /// Fills the big pin. markers become children of its markers place, and the same list,
        /// progressSize and progress go to a new animator on the big progress bar. The animation
        /// starts only later, when the big pin posts startProgressAnim.
        /// </summary>
        public void SetJackpotProgress(
            List<PachinkoJackpotMarker> markers,
            int progressSize,
            int progress)
        {
            // Markers are appended, and nothing is cleared first. An empty list adds nothing, but
            // the branch below still runs.
            foreach (var marker in markers)
            {
                this._bigSKUsPinmarkersPlace.AddChild(marker);
            }

            // Zero or negative progress creates no animator, so _bigProgressAnimator stays null
            // and the later start event does nothing for this pin.
            if (progress > 0)
            {
                this._bigProgressAnimator = new PachinkoBuyPopupProgressAnimator(
                    this._animatorFactory, markers, progressSize, progress, this._bigSKUsPinprogress);
            }
            else
            {
                // With no progress to show, the pin's saved-progress label takes the text of its
                // _BIGGER_PRIZE sibling instead.
                this._bigSKUsPintxtProgressSaved.TextRenderer.Text =
                    this._bigSKUsPintxtProgressSaved_BIGGER_PRIZE.GetVisualText();
            }
        }

        /// <summary>
        /// The side-pin version of SetJackpotProgress. counter 0 is the left pin, and any other
        /// counter is treated as the right pin in the branches below. The arrays used here only
        /// have indices 0 and 1, though.
        /// </summary>
        public void SetSkuProgress(
            List<PachinkoJackpotMarker> markers,
            int progressSize,
            int progress,
            int counter)
        {
            foreach (var marker in markers)
            {
                this._progressHolders[counter].AddChild(marker);
            }

            if (progress > 0)
            {
                // Example: counter 1 with progress 5 builds _rightProgressAnimator over
                // _progressBarNodes[1], the right bar.
                if (counter == 0)
                {
                    this._leftProgressAnimator = new PachinkoBuyPopupProgressAnimator(
                        this._animatorFactory, markers, progressSize, progress, this._progressBarNodes[counter]);
                }
                else
                {
                    this._rightProgressAnimator = new PachinkoBuyPopupProgressAnimator(
                        this._animatorFactory, markers, progressSize, progress, this._progressBarNodes[counter]);
                }
            }
            else
            {
                // The same zero-progress fallback as for the big pin, but applied to the left or
                // right saved-progress label.
                if (counter == 0)
                {
                    this._leftSKUsPintxtProgressSaved.TextRenderer.Text =
                        this._leftSKUsPintxtProgressSaved_BIGGER_PRIZE.GetVisualText();
                }
                else
                {
                    this._rightSKUsPintxtProgressSaved.TextRenderer.Text =
                        this._rightSKUsPintxtProgressSaved_BIGGER_PRIZE.GetVisualText();
                }
            }
        }

        /// <summary>
        /// Forwards to the base class's buy event with this popup's fixed transaction source.
        /// </summary>
        private void OnBuyClicked()
        {
            this.RaiseBuyClicked(TransactionSourceType.PACHINKO_HEAT_BUY_DELUXE);
        }

        /// <summary>
        /// Closes the popup through the base class with no result value.
        /// </summary>
        private void ClosePopupEvent()
        {
            this.DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Removes its own filter first so that a repeated startProgressAnim from the big pin is
        /// not handled again. If no animator was created, the event is still consumed and nothing
        /// animates.
        /// </summary>
        private void OnStartBigJackpotProgress()
        {
            this._bigSKUsPin.EventFilters.Remove(this._bigProgressEvent);
            this._bigProgressAnimator?.AnimateProgress(this.FramePulse);
        }

        /// <summary>
        /// The left pin's one-time start, with the same order: remove the filter, then start the
        /// animator if it exists.
        /// </summary>
        private void OnStartLeftJackpotProgress()
        {
            this._leftSKUsPin.EventFilters.Remove(this._leftProgressEvent);
            this._leftProgressAnimator?.AnimateProgress(this.FramePulse);
        }

        /// <summary>
        /// The right pin's one-time start, mirroring the left one.
        /// </summary>
        private void OnStartRightJackpotProgress()
        {
            this._rightSKUsPin.EventFilters.Remove(this._rightProgressEvent);
            this._rightProgressAnimator?.AnimateProgress(this.FramePulse);
        }

        /// <summary>
        /// Detaches the three button handlers wired in the constructor, then disposes the three
        /// animators, then lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._btnClose.Clicked -= this.ClosePopupEvent;
            this._btnPrice.Clicked -= this.OnBuyClicked;
            this._btnPriceSb.Clicked -= this.OnBuyClicked;
            // Any of the three animators may be null when its pin had no positive progress, and
            // DisposeIfNotNull is called on all three either way.
            this._bigProgressAnimator.DisposeIfNotNull();
            this._leftProgressAnimator.DisposeIfNotNull();
            this._rightProgressAnimator.DisposeIfNotNull();
            base.Dispose(disposing);
        }

		/// <summary>
		/// The amount is a double. The resolver picks the template from the amount, and the number
		/// is inserted in the form that ToShortenedString(4) produces, rather than in full.
		/// </summary>
		public string TooltipTextGems(double amount)
		{
			var formatter =
				this._textResolver.InitFromArt(this, "txtTooltip_gems_{0}");

			return 
				string.Format(
					formatter.Resolve(amount),
					amount.ToShortenedString(4));
		}

		/// <summary>
		/// Resolves a template from the txtTooltip_cards_* family for this count and fills {0} with
		/// the plain ToString of the integer.
		/// </summary>
		public string TooltipTextCards(int amount)
		{
            var formatter =
				this._textResolver.InitFromArt(this, "txtTooltip_cards_{0}");

			return
				string.Format(
					formatter.Resolve(amount),
					amount.ToString());
		}

		/// <summary>
		/// Same flow for the txtTooltip_balls_* family: a count-dependent template filled with the
		/// integer as written.
		/// </summary>
		public string TooltipTextBalls(int amount)
		{
			var formatter =
				this._textResolver.InitFromArt(this, "txtTooltip_balls_{0}");

			return
				string.Format(
					formatter.Resolve(amount),
					amount.ToString());
		}

		/// <summary>
		/// The coins counterpart of TooltipTextGems. It takes a double and inserts the shortened
		/// form from ToShortenedString(4).
		/// </summary>
		public string TooltipTextCoins(double amount)
		{
			var formatter =
				this._textResolver.InitFromArt(this, "txtTooltip_coins_{0}");

			return
				string.Format(
					formatter.Resolve(amount),
					amount.ToShortenedString(4));
		}

		/// <summary>
		/// Day count for durations, with the template from the txtTooltip_Days_* family and the
		/// integer inserted unshortened.
		/// </summary>
		public string TooltipFormatterDays(int amount)
		{
            var formatter =
				this._textResolver.InitFromArt(this, "txtTooltip_Days_{0}");

			return
				string.Format(
					formatter.Resolve(amount),
					amount.ToString());
		}

		/// <summary>
		/// Hour count for durations, built the same way from the txtTooltip_Hours_* family.
		/// </summary>
		public string TooltipFormatterHours(int amount)
		{
			var formatter =
				this._textResolver.InitFromArt(this, "txtTooltip_Hours_{0}");

			return
				string.Format(
					formatter.Resolve(amount),
					amount.ToString());
		}

		/// <summary>
		/// Minute count for durations, built the same way from the txtTooltip_Minutes_* family.
		/// </summary>
		public string TooltipFormatterMinutes(int amount)
		{
			var formatter =
				this._textResolver.InitFromArt(this, "txtTooltip_Minutes_{0}");

			return
				string.Format(
					formatter.Resolve(amount),
					amount.ToString());
		}

        /// <summary>
        /// The properties from here down map the text-provider names onto the raw node texts below.
        /// None of them applies a count or formatting.
        /// </summary>
        public string TooltipJpAndBalls
		{
			get
			{
				return this.TxtTooltipJackpotAddBallsText;
			}
		}

		public string TooltipBonanza
		{
			get
			{
				return this.TxtTooltipMegaBonanzaText;
			}
		}

		public string TooltipLevelBoom
		{
			get
			{
				return this.TxtTooltipLevelBoomText;
			}
		}

		public string TooltipStarDice
		{
			get
			{
				return this.TxtTooltipStarDiceText;
			}
		}

        public string TooltipSicBo
		{
			get
			{
				return this.TxtTooltipSicBoText;
			}
		}

		public string TooltipWildCard
		{
			get
			{
				return this.TxtTooltipWildCardText;
			}
		}

		public string TooltipSkuWon
		{
			get
			{
				return this.TxtTooltipSkuWonText;
			}
		}

		/// <summary>
		/// Returns the boosters node text as a template. Any filling of placeholders happens in the
		/// caller.
		/// </summary>
		public string TooltipTemplateBooster
		{
			get
			{
				return this.TxtTooltipBoostersText;
			}
		}

		/// <summary>
		/// Always returns the "many" gems variant, regardless of amount. Count-dependent gems text
		/// comes from TooltipTextGems instead.
		/// </summary>
		public string TooltipTemplateGems
		{
			get
			{
				return this.TxtTooltipGemsManyText;
			}
		}

		/// <summary>
		/// Always returns the "many" cards variant as the template.
		/// </summary>
		public string TooltipTemplateCards
		{
			get
			{
				return this.TxtTooltipCardsManyText;
			}
		}

		public string TooltipTemplateGameMania
		{
			get
			{
				return this.TxtTooltipGameManiaText;
			}
		}

		public string TooltipTemplateGameManiaNoName
		{
			get
			{
				return this.TxtTooltipGameManiaNoNameText;
			}
		}

		public string TooltipTemplateMiniGame
		{
			get
			{
				return this.TxtTooltipMiniGameText;
			}
		}

		/// <summary>
		/// Always returns the "many" balls variant as the template.
		/// </summary>
		public string TooltipTemplateBalls
		{
			get
			{
				return this.TxtTooltipBallsManyText;
			}
		}

		public string TooltipTemplateHits
		{
			get
			{
				return this.TxtTooltipHitsText;
			}
		}

		/// <summary>
		/// Always returns the "many" coins variant as the template.
		/// </summary>
		public string TooltipTemplateCoins
		{
			get
			{
				return this.TxtTooltipCoinsManyText;
			}
		}

		public string TooltipPiggy
		{
			get
			{
				return this.TxtTooltipPiggyText;
			}
		}

		public string TooltipLionMiniGame
		{
			get
			{
				return this.TxtTooltipLionMiniGameText;
			}
		}

        /// <summary>
        /// Each method from here down posts one named event to one node's state machine and does
        /// nothing else. What the event changes is defined in the scene, not here.
        /// </summary>
        public void BallinkoHeatPopUp_ShowBallinkoHeat()
        {
            this._ballinkoHeatPopUp.PostStateMachineEvent(@"showBallinkoHeat");
        }
        /// <summary>
        /// Called by SetPrasUI after the ball count is written.
        /// </summary>
        public void BallinkoHeatPopUp_ShowBallinkoHeatVip()
        {
            this._ballinkoHeatPopUp.PostStateMachineEvent(@"showBallinkoHeatVip");
        }
        /// <summary>
        /// Called by SetInnerCirclePrasUI after the ball count is written.
        /// </summary>
        public void BallinkoHeatPopUp_ShowBallinkoHeatInnerCircle()
        {
            this._ballinkoHeatPopUp.PostStateMachineEvent(@"showBallinkoHeatInnerCircle");
        }
        public void BallinkoHeatPopUp_EmptyBallinkoHeat()
        {
            this._ballinkoHeatPopUp.PostStateMachineEvent(@"emptyBallinkoHeat");
        }
        /// <summary>
        /// Hover and up events for the close button. They only post events and do not touch the
        /// Clicked handler.
        /// </summary>
        public void BtnClose_NoSoundHover()
        {
            this._btnClose.PostStateMachineEvent(@"noSoundHover");
        }
        public void BtnClose_YesSoundHover()
        {
            this._btnClose.PostStateMachineEvent(@"yesSoundHover");
        }
        public void BtnClose_Up()
        {
            this._btnClose.PostStateMachineEvent(@"up");
        }
        /// <summary>
        /// The show, idle and idle2 events exist for each of the three pins. The pin's state
        /// machine is also the source of the startProgressAnim event caught in the constructor.
        /// </summary>
        public void BigSKUsPin_Show()
        {
            this._bigSKUsPin.PostStateMachineEvent(@"show");
        }
        public void BigSKUsPin_Idle()
        {
            this._bigSKUsPin.PostStateMachineEvent(@"idle");
        }
        public void BigSKUsPin_Idle2()
        {
            this._bigSKUsPin.PostStateMachineEvent(@"idle2");
        }
        public void LeftSKUsPin_Show()
        {
            this._leftSKUsPin.PostStateMachineEvent(@"show");
        }
        public void LeftSKUsPin_Idle()
        {
            this._leftSKUsPin.PostStateMachineEvent(@"idle");
        }
        public void LeftSKUsPin_Idle2()
        {
            this._leftSKUsPin.PostStateMachineEvent(@"idle2");
        }
        public void RightSKUsPin_Show()
        {
            this._rightSKUsPin.PostStateMachineEvent(@"show");
        }
        public void RightSKUsPin_Idle()
        {
            this._rightSKUsPin.PostStateMachineEvent(@"idle");
        }
        public void RightSKUsPin_Idle2()
        {
            this._rightSKUsPin.PostStateMachineEvent(@"idle2");
        }
        /// <summary>
        /// Show and idle events for the four balls controls, one pair per control.
        /// </summary>
        public void Balls_1_Show()
        {
            this._balls_1.PostStateMachineEvent(@"show");
        }
        public void Balls_1_Idle()
        {
            this._balls_1.PostStateMachineEvent(@"idle");
        }
        public void Balls_3_Show()
        {
            this._balls_3.PostStateMachineEvent(@"show");
        }
        public void Balls_3_Idle()
        {
            this._balls_3.PostStateMachineEvent(@"idle");
        }
        public void Balls_0_Show()
        {
            this._balls_0.PostStateMachineEvent(@"show");
        }
        public void Balls_0_Idle()
        {
            this._balls_0.PostStateMachineEvent(@"idle");
        }
        public void Balls_2_Show()
        {
            this._balls_2.PostStateMachineEvent(@"show");
        }
        public void Balls_2_Idle()
        {
            this._balls_2.PostStateMachineEvent(@"idle");
        }
        /// <summary>
        /// Hover and up events for the regular price button. The SB button has a matching set
        /// below.
        /// </summary>
        public void BtnPrice_NoSoundHover()
        {
            this._btnPrice.PostStateMachineEvent(@"noSoundHover");
        }
        public void BtnPrice_YesSoundHover()
        {
            this._btnPrice.PostStateMachineEvent(@"yesSoundHover");
        }
        public void BtnPrice_Up()
        {
            this._btnPrice.PostStateMachineEvent(@"up");
        }
        public void BtnPriceSb_NoSoundHover()
        {
            this._btnPriceSb.PostStateMachineEvent(@"noSoundHover");
        }
        public void BtnPriceSb_YesSoundHover()
        {
            this._btnPriceSb.PostStateMachineEvent(@"yesSoundHover");
        }
        public void BtnPriceSb_Up()
        {
            this._btnPriceSb.PostStateMachineEvent(@"up");
        }
        /// <summary>
        /// Toggles the extra-benefits box through its container's state machine, using the same
        /// container that ExtraBenefitsBoxContainer returns.
        /// </summary>
        public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox()
        {
            this._extraBenefitsBoxContainer.PostStateMachineEvent(@"ShowExtraBenefitsBox");
        }
        public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox()
        {
            this._extraBenefitsBoxContainer.PostStateMachineEvent(@"HideExtraBenefitsBox");
        }
        /// <summary>
        /// Binds every node field by id. The order matters because each parent (_ballinkoHeatPopUp,
        /// _texts, the pins, _bigSKUsPintexts, the price buttons) must be found before the lookups
        /// that search inside it.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The root, the tooltip container and _txtTooltip are searched in the whole scene
            // object. Everything after that is searched inside one of the nodes found here.
            this._ballinkoHeatPopUp = this._sceneObject.FindById<ControlNode>("ballinkoHeatPopUp");
            this._txtTooltip = this._sceneObject.FindById<MultilineBitmapTextNode>("txtTooltip");
            this._texts = this._sceneObject.FindById<ControlNode>("texts");
            // Found inside the popup root. The constructor needs these buttons and pins to exist
            // in order to attach handlers and filters.
            this._btnClose = this._ballinkoHeatPopUp.FindById<ButtonNode>("btnClose");
            this._bigSKUsPin = this._ballinkoHeatPopUp.FindById<ControlNode>("bigSKUsPin");
            this._leftSKUsPin = this._ballinkoHeatPopUp.FindById<ControlNode>("leftSKUsPin");
            this._rightSKUsPin = this._ballinkoHeatPopUp.FindById<ControlNode>("rightSKUsPin");
            this._balls_1 = this._ballinkoHeatPopUp.FindById<ControlNode>("balls_1");
            this._balls_3 = this._ballinkoHeatPopUp.FindById<ControlNode>("balls_3");
            this._balls_0 = this._ballinkoHeatPopUp.FindById<ControlNode>("balls_0");
            this._balls_2 = this._ballinkoHeatPopUp.FindById<ControlNode>("balls_2");
            this._txtContinuePlaying = this._ballinkoHeatPopUp.FindById<BitmapTextNode>("txtContinuePlaying");
            this._txtBalls = this._ballinkoHeatPopUp.FindById<BitmapTextNode>("txtBalls");
            this._btnPrice = this._ballinkoHeatPopUp.FindById<ButtonNode>("btnPrice");
            this._btnPriceSb = this._ballinkoHeatPopUp.FindById<ButtonNode>("btnPriceSb");
            this._extraBenefitsBoxContainer = this._ballinkoHeatPopUp.FindById<ControlNode>("ExtraBenefitsBoxContainer");
            // All tooltip strings are searched under _texts, so their ids only need to be unique
            // within that container.
            this._txtTooltip_piggy = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_piggy");
            this._txtTooltip_Hours_one = this._texts.FindById<BitmapTextNode>("txtTooltip_Hours_one");
            this._txtTooltip_Hours_other = this._texts.FindById<BitmapTextNode>("txtTooltip_Hours_other");
            this._txtTooltip_Hours_many = this._texts.FindById<BitmapTextNode>("txtTooltip_Hours_many");
            this._txtTooltip_Hours_few = this._texts.FindById<BitmapTextNode>("txtTooltip_Hours_few");
            this._txtTooltip_Hours_two = this._texts.FindById<BitmapTextNode>("txtTooltip_Hours_two");
            this._txtTooltip_Hours_zero = this._texts.FindById<BitmapTextNode>("txtTooltip_Hours_zero");
            this._txtTooltip_Days_one = this._texts.FindById<BitmapTextNode>("txtTooltip_Days_one");
            this._txtTooltip_Days_other = this._texts.FindById<BitmapTextNode>("txtTooltip_Days_other");
            this._txtTooltip_Days_many = this._texts.FindById<BitmapTextNode>("txtTooltip_Days_many");
            this._txtTooltip_Days_few = this._texts.FindById<BitmapTextNode>("txtTooltip_Days_few");
            this._txtTooltip_Days_two = this._texts.FindById<BitmapTextNode>("txtTooltip_Days_two");
            this._txtTooltip_Days_zero = this._texts.FindById<BitmapTextNode>("txtTooltip_Days_zero");
            this._txtTooltip_Minutes_one = this._texts.FindById<BitmapTextNode>("txtTooltip_Minutes_one");
            this._txtTooltip_Minutes_other = this._texts.FindById<BitmapTextNode>("txtTooltip_Minutes_other");
            this._txtTooltip_Minutes_many = this._texts.FindById<BitmapTextNode>("txtTooltip_Minutes_many");
            this._txtTooltip_Minutes_few = this._texts.FindById<BitmapTextNode>("txtTooltip_Minutes_few");
            this._txtTooltip_Minutes_two = this._texts.FindById<BitmapTextNode>("txtTooltip_Minutes_two");
            this._txtTooltip_Minutes_zero = this._texts.FindById<BitmapTextNode>("txtTooltip_Minutes_zero");
            this._txtTooltip_lionMiniGame = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_lionMiniGame");
            this._txtTooltip_megaBonanza = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_megaBonanza");
            this._txtTooltip_levelBoom = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_levelBoom");
            this._txtTooltip_starDice = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_starDice");
            this._txtTooltip_wildCard = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_wildCard");
            this._txtTooltip_skuWon = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_skuWon");
            this._txtTooltip_sicBo = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_sicBo");
            this._txtTooltip_playDeluxeNewPrize = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_playDeluxeNewPrize");
            this._txtTooltip_miniGame = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_miniGame");
            this._txtTooltip_jackpotAddBalls = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_jackpotAddBalls");
            this._txtTooltip_hits = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_hits");
            this._txtTooltip_gems_one = this._texts.FindById<BitmapTextNode>("txtTooltip_gems_one");
            this._txtTooltip_gems_other = this._texts.FindById<BitmapTextNode>("txtTooltip_gems_other");
            this._txtTooltip_gems_many = this._texts.FindById<BitmapTextNode>("txtTooltip_gems_many");
            this._txtTooltip_gems_few = this._texts.FindById<BitmapTextNode>("txtTooltip_gems_few");
            this._txtTooltip_gems_two = this._texts.FindById<BitmapTextNode>("txtTooltip_gems_two");
            this._txtTooltip_gems_zero = this._texts.FindById<BitmapTextNode>("txtTooltip_gems_zero");
            this._txtTooltip_gameManiaNoName = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_gameManiaNoName");
            this._txtTooltip_gameMania = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_gameMania");
            this._txtTooltip_coins_one = this._texts.FindById<BitmapTextNode>("txtTooltip_coins_one");
            this._txtTooltip_coins_other = this._texts.FindById<BitmapTextNode>("txtTooltip_coins_other");
            this._txtTooltip_coins_many = this._texts.FindById<BitmapTextNode>("txtTooltip_coins_many");
            this._txtTooltip_coins_few = this._texts.FindById<BitmapTextNode>("txtTooltip_coins_few");
            this._txtTooltip_coins_two = this._texts.FindById<BitmapTextNode>("txtTooltip_coins_two");
            this._txtTooltip_coins_zero = this._texts.FindById<BitmapTextNode>("txtTooltip_coins_zero");
            this._txtTooltip_cards_one = this._texts.FindById<BitmapTextNode>("txtTooltip_cards_one");
            this._txtTooltip_cards_other = this._texts.FindById<BitmapTextNode>("txtTooltip_cards_other");
            this._txtTooltip_cards_many = this._texts.FindById<BitmapTextNode>("txtTooltip_cards_many");
            this._txtTooltip_cards_few = this._texts.FindById<BitmapTextNode>("txtTooltip_cards_few");
            this._txtTooltip_cards_two = this._texts.FindById<BitmapTextNode>("txtTooltip_cards_two");
            this._txtTooltip_cards_zero = this._texts.FindById<BitmapTextNode>("txtTooltip_cards_zero");
            this._txtTooltip_boosters = this._texts.FindById<MultilineBitmapTextNode>("txtTooltip_boosters");
            this._txtTooltip_balls_one = this._texts.FindById<BitmapTextNode>("txtTooltip_balls_one");
            this._txtTooltip_balls_other = this._texts.FindById<BitmapTextNode>("txtTooltip_balls_other");
            this._txtTooltip_balls_many = this._texts.FindById<BitmapTextNode>("txtTooltip_balls_many");
            this._txtTooltip_balls_few = this._texts.FindById<BitmapTextNode>("txtTooltip_balls_few");
            this._txtTooltip_balls_two = this._texts.FindById<BitmapTextNode>("txtTooltip_balls_two");
            this._txtTooltip_balls_zero = this._texts.FindById<BitmapTextNode>("txtTooltip_balls_zero");
            // Ids such as "texts", "progress", "markersPlace" and "txtProgressSaved" repeat across
            // the pins. Scoping each search to its pin keeps the big, left and right nodes apart.
            this._bigSKUsPintexts = this._bigSKUsPin.FindById<ContainerNode>("texts");
            this._txtNumberExtraBalls = this._bigSKUsPin.FindById<MultilineBitmapTextNode>("txtNumberExtraBalls");
            this._txtLeftJackpotInfo = this._leftSKUsPin.FindById<MultilineBitmapTextNode>("txtLeftJackpotInfo");
            this._txtRightJackpotInfo = this._rightSKUsPin.FindById<MultilineBitmapTextNode>("txtRightJackpotInfo");
            this._extraBenefitsBox = this._extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
            this._bigSKUsPinprogress = this._bigSKUsPin.FindById<ProgressBarNode>("progress");
            this._leftSKUsPinprogress = this._leftSKUsPin.FindById<ProgressBarNode>("progress");
            this._rightSKUsPinprogress = this._rightSKUsPin.FindById<ProgressBarNode>("progress");
            this._bigSKUsPinmarkersPlace = this._bigSKUsPin.FindById<ContainerNode>("markersPlace");
            this._leftSKUsPinmarkersPlace = this._leftSKUsPin.FindById<ContainerNode>("markersPlace");
            this._rightSKUsPinmarkersPlace = this._rightSKUsPin.FindById<ContainerNode>("markersPlace");
            this._bigSKUsPintxtProgressSaved = this._bigSKUsPin.FindById<MultilineBitmapTextNode>("txtProgressSaved");
            this._leftSKUsPintxtProgressSaved = this._leftSKUsPin.FindById<MultilineBitmapTextNode>("txtProgressSaved");
            this._rightSKUsPintxtProgressSaved = this._rightSKUsPin.FindById<MultilineBitmapTextNode>("txtProgressSaved");
            this._bigSKUsPintxtProgressSaved_BIGGER_PRIZE = this._bigSKUsPin.FindById<MultilineBitmapTextNode>("txtProgressSaved_BIGGER_PRIZE");
            this._leftSKUsPintxtProgressSaved_BIGGER_PRIZE = this._leftSKUsPin.FindById<MultilineBitmapTextNode>("txtProgressSaved_BIGGER_PRIZE");
            this._rightSKUsPintxtProgressSaved_BIGGER_PRIZE = this._rightSKUsPin.FindById<MultilineBitmapTextNode>("txtProgressSaved_BIGGER_PRIZE");
            this._leftSKUsPinplaceJackpotSKUs = this._leftSKUsPin.FindById<ContainerNode>("placeJackpotSKUs");
            this._rightSKUsPinplaceJackpotSKUs = this._rightSKUsPin.FindById<ContainerNode>("placeJackpotSKUs");
            // Both price buttons have a child named txtPrice, and each search is scoped to its own
            // button.
            this._btnPricetxtPrice = this._btnPrice.FindById<BitmapTextNode>("txtPrice");
            this._btnPriceSbtxtPrice = this._btnPriceSb.FindById<BitmapTextNode>("txtPrice");
            // These lookups depend on _bigSKUsPintexts, found at the start of this block, so that
            // assignment has to stay ahead of them.
            this._txtNumberExtraBalls_other = this._bigSKUsPintexts.FindById<BitmapTextNode>("txtNumberExtraBalls_other");
            this._txtNumberExtraBalls_many = this._bigSKUsPintexts.FindById<BitmapTextNode>("txtNumberExtraBalls_many");
            this._txtNumberExtraBalls_few = this._bigSKUsPintexts.FindById<BitmapTextNode>("txtNumberExtraBalls_few");
            this._txtNumberExtraBalls_two = this._bigSKUsPintexts.FindById<BitmapTextNode>("txtNumberExtraBalls_two");
            this._txtNumberExtraBalls_zero = this._bigSKUsPintexts.FindById<BitmapTextNode>("txtNumberExtraBalls_zero");
            this._txtNumberExtraBalls_one = this._bigSKUsPintexts.FindById<BitmapTextNode>("txtNumberExtraBalls_one");
            // The base initialization runs after all fields of this class are bound.
            base.InitializeComponents();
        }
        
        /// <summary>
        /// The TxtNumberExtraBalls*Text properties return each variant node's visual text at the
        /// moment they are read. No value is cached.
        /// </summary>
        public string TxtNumberExtraBallsOtherText
        {
            get
            {
                return this._txtNumberExtraBalls_other.GetVisualText();
            }
        }
        public string TxtNumberExtraBallsManyText
        {
            get
            {
                return this._txtNumberExtraBalls_many.GetVisualText();
            }
        }
        public string TxtNumberExtraBallsFewText
        {
            get
            {
                return this._txtNumberExtraBalls_few.GetVisualText();
            }
        }
        public string TxtNumberExtraBallsTwoText
        {
            get
            {
                return this._txtNumberExtraBalls_two.GetVisualText();
            }
        }
        public string TxtNumberExtraBallsZeroText
        {
            get
            {
                return this._txtNumberExtraBalls_zero.GetVisualText();
            }
        }
        public string TxtNumberExtraBallsOneText
        {
            get
            {
                return this._txtNumberExtraBalls_one.GetVisualText();
            }
        }
        /// <summary>
        /// The TxtTooltip*Text properties below read the displayed text of their node on every
        /// access. The Tooltip* properties above forward to them.
        /// </summary>
        public string TxtTooltipPiggyText
        {
            get
            {
                return this._txtTooltip_piggy.GetVisualText();
            }
        }
        /// <summary>
        /// The hours variants, one property per suffix. They mirror the node ids that the
        /// "txtTooltip_Hours_{0}" pattern refers to.
        /// </summary>
        public string TxtTooltipHoursOneText
        {
            get
            {
                return this._txtTooltip_Hours_one.GetVisualText();
            }
        }
        public string TxtTooltipHoursOtherText
        {
            get
            {
                return this._txtTooltip_Hours_other.GetVisualText();
            }
        }
        public string TxtTooltipHoursManyText
        {
            get
            {
                return this._txtTooltip_Hours_many.GetVisualText();
            }
        }
        public string TxtTooltipHoursFewText
        {
            get
            {
                return this._txtTooltip_Hours_few.GetVisualText();
            }
        }
        public string TxtTooltipHoursTwoText
        {
            get
            {
                return this._txtTooltip_Hours_two.GetVisualText();
            }
        }
        public string TxtTooltipHoursZeroText
        {
            get
            {
                return this._txtTooltip_Hours_zero.GetVisualText();
            }
        }
        /// <summary>
        /// The days variants, one per suffix, matching "txtTooltip_Days_{0}".
        /// </summary>
        public string TxtTooltipDaysOneText
        {
            get
            {
                return this._txtTooltip_Days_one.GetVisualText();
            }
        }
        public string TxtTooltipDaysOtherText
        {
            get
            {
                return this._txtTooltip_Days_other.GetVisualText();
            }
        }
        public string TxtTooltipDaysManyText
        {
            get
            {
                return this._txtTooltip_Days_many.GetVisualText();
            }
        }
        public string TxtTooltipDaysFewText
        {
            get
            {
                return this._txtTooltip_Days_few.GetVisualText();
            }
        }
        public string TxtTooltipDaysTwoText
        {
            get
            {
                return this._txtTooltip_Days_two.GetVisualText();
            }
        }
        public string TxtTooltipDaysZeroText
        {
            get
            {
                return this._txtTooltip_Days_zero.GetVisualText();
            }
        }
        /// <summary>
        /// The minutes variants, one per suffix, matching "txtTooltip_Minutes_{0}".
        /// </summary>
        public string TxtTooltipMinutesOneText
        {
            get
            {
                return this._txtTooltip_Minutes_one.GetVisualText();
            }
        }
        public string TxtTooltipMinutesOtherText
        {
            get
            {
                return this._txtTooltip_Minutes_other.GetVisualText();
            }
        }
        public string TxtTooltipMinutesManyText
        {
            get
            {
                return this._txtTooltip_Minutes_many.GetVisualText();
            }
        }
        public string TxtTooltipMinutesFewText
        {
            get
            {
                return this._txtTooltip_Minutes_few.GetVisualText();
            }
        }
        public string TxtTooltipMinutesTwoText
        {
            get
            {
                return this._txtTooltip_Minutes_two.GetVisualText();
            }
        }
        public string TxtTooltipMinutesZeroText
        {
            get
            {
                return this._txtTooltip_Minutes_zero.GetVisualText();
            }
        }
        public string TxtTooltipLionMiniGameText
        {
            get
            {
                return this._txtTooltip_lionMiniGame.GetVisualText();
            }
        }
        public string TxtTooltipMegaBonanzaText
        {
            get
            {
                return this._txtTooltip_megaBonanza.GetVisualText();
            }
        }
        public string TxtTooltipLevelBoomText
        {
            get
            {
                return this._txtTooltip_levelBoom.GetVisualText();
            }
        }
        public string TxtTooltipStarDiceText
        {
            get
            {
                return this._txtTooltip_starDice.GetVisualText();
            }
        }
        public string TxtTooltipWildCardText
        {
            get
            {
                return this._txtTooltip_wildCard.GetVisualText();
            }
        }
        public string TxtTooltipSkuWonText
        {
            get
            {
                return this._txtTooltip_skuWon.GetVisualText();
            }
        }
        public string TxtTooltipSicBoText
        {
            get
            {
                return this._txtTooltip_sicBo.GetVisualText();
            }
        }
        public string TxtTooltipPlayDeluxeNewPrizeText
        {
            get
            {
                return this._txtTooltip_playDeluxeNewPrize.GetVisualText();
            }
        }
        public string TxtTooltipMiniGameText
        {
            get
            {
                return this._txtTooltip_miniGame.GetVisualText();
            }
        }
        public string TxtTooltipJackpotAddBallsText
        {
            get
            {
                return this._txtTooltip_jackpotAddBalls.GetVisualText();
            }
        }
        public string TxtTooltipHitsText
        {
            get
            {
                return this._txtTooltip_hits.GetVisualText();
            }
        }
        /// <summary>
        /// The gems variants, one per suffix. The "many" one also backs TooltipTemplateGems.
        /// </summary>
        public string TxtTooltipGemsOneText
        {
            get
            {
                return this._txtTooltip_gems_one.GetVisualText();
            }
        }
        public string TxtTooltipGemsOtherText
        {
            get
            {
                return this._txtTooltip_gems_other.GetVisualText();
            }
        }
        public string TxtTooltipGemsManyText
        {
            get
            {
                return this._txtTooltip_gems_many.GetVisualText();
            }
        }
        public string TxtTooltipGemsFewText
        {
            get
            {
                return this._txtTooltip_gems_few.GetVisualText();
            }
        }
        public string TxtTooltipGemsTwoText
        {
            get
            {
                return this._txtTooltip_gems_two.GetVisualText();
            }
        }
        public string TxtTooltipGemsZeroText
        {
            get
            {
                return this._txtTooltip_gems_zero.GetVisualText();
            }
        }
        public string TxtTooltipGameManiaNoNameText
        {
            get
            {
                return this._txtTooltip_gameManiaNoName.GetVisualText();
            }
        }
        public string TxtTooltipGameManiaText
        {
            get
            {
                return this._txtTooltip_gameMania.GetVisualText();
            }
        }
        /// <summary>
        /// The coins variants, one per suffix. The "many" one also backs TooltipTemplateCoins.
        /// </summary>
        public string TxtTooltipCoinsOneText
        {
            get
            {
                return this._txtTooltip_coins_one.GetVisualText();
            }
        }
        public string TxtTooltipCoinsOtherText
        {
            get
            {
                return this._txtTooltip_coins_other.GetVisualText();
            }
        }
        public string TxtTooltipCoinsManyText
        {
            get
            {
                return this._txtTooltip_coins_many.GetVisualText();
            }
        }
        public string TxtTooltipCoinsFewText
        {
            get
            {
                return this._txtTooltip_coins_few.GetVisualText();
            }
        }
        public string TxtTooltipCoinsTwoText
        {
            get
            {
                return this._txtTooltip_coins_two.GetVisualText();
            }
        }
        public string TxtTooltipCoinsZeroText
        {
            get
            {
                return this._txtTooltip_coins_zero.GetVisualText();
            }
        }
        /// <summary>
        /// The cards variants, one per suffix. The "many" one also backs TooltipTemplateCards.
        /// </summary>
        public string TxtTooltipCardsOneText
        {
            get
            {
                return this._txtTooltip_cards_one.GetVisualText();
            }
        }
        public string TxtTooltipCardsOtherText
        {
            get
            {
                return this._txtTooltip_cards_other.GetVisualText();
            }
        }
        public string TxtTooltipCardsManyText
        {
            get
            {
                return this._txtTooltip_cards_many.GetVisualText();
            }
        }
        public string TxtTooltipCardsFewText
        {
            get
            {
                return this._txtTooltip_cards_few.GetVisualText();
            }
        }
        public string TxtTooltipCardsTwoText
        {
            get
            {
                return this._txtTooltip_cards_two.GetVisualText();
            }
        }
        public string TxtTooltipCardsZeroText
        {
            get
            {
                return this._txtTooltip_cards_zero.GetVisualText();
            }
        }
        public string TxtTooltipBoostersText
        {
            get
            {
                return this._txtTooltip_boosters.GetVisualText();
            }
        }
        /// <summary>
        /// The balls variants, one per suffix. The "many" one also backs TooltipTemplateBalls.
        /// </summary>
        public string TxtTooltipBallsOneText
        {
            get
            {
                return this._txtTooltip_balls_one.GetVisualText();
            }
        }
        public string TxtTooltipBallsOtherText
        {
            get
            {
                return this._txtTooltip_balls_other.GetVisualText();
            }
        }
        public string TxtTooltipBallsManyText
        {
            get
            {
                return this._txtTooltip_balls_many.GetVisualText();
            }
        }
        public string TxtTooltipBallsFewText
        {
            get
            {
                return this._txtTooltip_balls_few.GetVisualText();
            }
        }
        public string TxtTooltipBallsTwoText
        {
            get
            {
                return this._txtTooltip_balls_two.GetVisualText();
            }
        }
        public string TxtTooltipBallsZeroText
        {
            get
            {
                return this._txtTooltip_balls_zero.GetVisualText();
            }
        }
    }
}
