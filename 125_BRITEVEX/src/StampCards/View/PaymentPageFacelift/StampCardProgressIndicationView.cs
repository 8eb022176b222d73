using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.Controls;
using BRITEVEX.StampCards.View.Presenter.Interfaces;


namespace BRITEVEX.StampCards.View.PaymentPageFacelift
{
    /// <summary>
    /// Both attributes name the same main scene file; the multi-scene one also lists a second file
    /// for SceneVersion.Version1.
    /// </summary>
    [MultiSceneResource(SceneVersion.Version1, "StampCardsIndication/sceneStampProgression@.object", "StampCardsIndication/scenePOStampProgression.object")]
    [SceneResource("StampCardsIndication/sceneStampProgression@.object")]
    public class StampCardProgressIndicationView : UIControlV3, IStampCardView, IStampCardProgressView
    {
        #region Controls

        /// <summary>
        /// The fade overlay is not part of the scene. It is created by this view, attached only
        /// around the last-stamp animation and disposed in Dispose.
        /// </summary>
        private readonly FadeNode _fadeNode;
        public ControlNode _stampsAnimationContainer;
        public ContainerNode _stampItContainer;
        public ControlNode _estimatedPrize;
        public BitmapTextNode _stampIt;
        public ContainerNode _stampContainer;
        public BitmapTextNode _txt_timer;
        public BitmapTextNode _expireTxt;
        public BitmapTextNode _txt_amount;
        public BitmapTextNode _txt_yourPrize;
        public BitmapTextNode _txtYourCard;
        public BitmapTextNode _txtGoldenAmountInfo;
        public BitmapTextNode _txtStartFilling;
        public BitmapTextNode _txtCurrentPrize;
        /// <summary>
        /// Several containers can share the id "texts"; the plural-day nodes are searched across
        /// all of them.
        /// </summary>
        public IReadOnlyCollection<ContainerNode> _estimatedPrizetexts;
        public BitmapTextNode _plural_day_zero;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_other;
        public BitmapTextNode _txt_amount_your_stamp_card;
        public BitmapTextNode _txt_amount_0;
        public BitmapTextNode _txt_yourPrize_start_filling;
        public BitmapTextNode _txt_yourPrize_your_estimated_prize;

        #endregion


        #region Fields and Properties

        /// <summary>
        /// These read the text the scene currently displays instead of a stored string.
        /// </summary>
        public string YourEstimatedPrizeText => _txt_yourPrize_your_estimated_prize.GetVisualText();
        public string YourPrizeStartFillingText => _txt_yourPrize_start_filling.GetVisualText();
        public string YourStampCardText => _txt_amount_your_stamp_card.GetVisualText();

        /// <summary>
        /// Raised inside Dispose before the fade node is released.
        /// </summary>
        public event Action Disposing = () => { };

        #endregion

        public StampCardProgressIndicationView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The constructor uses Game from the base class and _stampItContainer, which
            // InitializeComponents must have set by this point.
            _fadeNode = new FadeNode(Game, 0.0f);

            // When the stamp-it container reports "AnimationFinished", the fade is detached; this
            // pairs with ShowFade in ShowLastStampAnimation.
            _stampItContainer.EventFilters.Add(new EventFilterByEventName("AnimationFinished", HideFade));
        }

        public ContainerNode StampContainer => _stampContainer;

        /// <summary>
        /// The view itself is the content node.
        /// </summary>
        public ControlNode Content => this;

        public ControlNode AnimationContainer => _stampsAnimationContainer;

        public event Action<WidgetNode, AbstractTouchEvent> FadeTouchEvent = (a, b) => { };
        public event Action<WidgetNode, AbstractTouchEvent> StampButtonTouchEvent = (a, b) => { };
        public event Action<WidgetNode, AbstractTouchEvent> InfoButtonTouchEvent = (a, b) => { };

        /// <summary>
        /// This is a no-op; the fade here is driven only by ShowLastStampAnimation and the
        /// AnimationFinished filter.
        /// </summary>
        public void SetFadeHidden(bool isHidden)
        {
        }

        public void SetExpireTextHidden(bool isHidden)
        {
            _expireTxt.Hidden = isHidden;
        }

        public void SetAmountText(string text)
        {
            // The same text goes to both the regular and the golden amount nodes, so whichever the
            // estimated-prize state shows is current.
            _txt_amount.TextRenderer.Text = text;

            _txtGoldenAmountInfo.TextRenderer.Text = text;
        }

        public void SetTimerTextHidden(bool isHidden)
        {
            _txt_timer.Hidden = isHidden;
        }

        public void SetTimerText(string text)
        {
            _txt_timer.TextRenderer.Text = text;
        }

        public void SetYourPrizeText(string text)
        {
            _txt_yourPrize.TextRenderer.Text = text;
        }

        /// <summary>
        /// These interface members do nothing in this layout; the stamp container stays as the
        /// scene defines it.
        /// </summary>
        public void ShowStampContainer()
        {
            // no need
        }

        public void HideStampContainer()
        {
            // no need
        }

        /// <summary>
        /// This page has no intro, so the task completes immediately and awaiting callers continue
        /// at once.
        /// </summary>
        public Task ShowPaymentPageIntro(CancellationToken token)
        {
            return Task.CompletedTask;
        }

        public void MiniGameLayout()
        {
            // The mini-game layout maps to the estimated-prize "withGoldenPrize" state.
            EstimatedPrize_WithGoldenPrize();
        }

        public void MiniGameNoGoldLayout()
        {
            // The no-gold layout reuses the "withoutExpiration" state rather than a state of its
            // own.
            EstimatedPrize_WithoutExpiration();
        }

        public Task ShowLastStampPanel()
        {
            // The awaitable variants pass a default token, so the transition cannot be cancelled
            // from here.
            return _stampsAnimationContainer.PostStateMachineEventAsync("showLastStampPanel", default(CancellationToken));
        }

        public void ShowLastStampAnimation()
        {
            // The fade is attached before the animation event so it already covers the view when
            // the animation starts; the filter set in the constructor removes it.
            ShowFade();

            StampsAnimationContainer_LastStampAnimation();
        }

        public Task ShowStampPanel()
        {
            return _stampsAnimationContainer.PostStateMachineEventAsync("showStampPanel", default(CancellationToken));
        }

        public Task HideStampPanel()
        {
            return _stampsAnimationContainer.PostStateMachineEventAsync("hideStampPanel", default(CancellationToken));
        }

        private void ShowFade()
        {
            AddChild(_fadeNode);
        }

        private void HideFade()
        {
            RemoveChild(_fadeNode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();

                // The fade is disposed here because this view created it; subscribers to Disposing
                // run first while it still exists.
                _fadeNode.Dispose();
            }

            base.Dispose(disposing);
        }

        #region StateMachineTriggers

        /// <summary>
        /// These triggers post events without waiting for the transition, unlike the Task-returning
        /// panel methods above.
        /// </summary>
        public void StampsAnimationContainer_Hide()
        {
            _stampsAnimationContainer.PostStateMachineEvent("hide");
        }


        public void StampsAnimationContainer_ShowStampPanel()
        {
            _stampsAnimationContainer.PostStateMachineEvent("showStampPanel");
        }


        public void StampsAnimationContainer_HideStampPanel()
        {
            _stampsAnimationContainer.PostStateMachineEvent("hideStampPanel");
        }


        public void StampsAnimationContainer_ShowLastStampPanel()
        {
            _stampsAnimationContainer.PostStateMachineEvent("showLastStampPanel");
        }


        public void StampsAnimationContainer_LastStampAnimation()
        {
            _stampsAnimationContainer.PostStateMachineEvent("lastStampAnimation");
        }


        public void EstimatedPrize_WithExpiration()
        {
            _estimatedPrize.PostStateMachineEvent("withExpiration");
        }


        public void EstimatedPrize_WithoutExpiration()
        {
            _estimatedPrize.PostStateMachineEvent("withoutExpiration");
        }

        public void EstimatedPrize_WithGoldenPrize()
        {
            _estimatedPrize.PostStateMachineEvent("withGoldenPrize");
        }

        #endregion

        protected override void InitializeComponents()
        {
            // Each lookup searches inside a node found earlier, so parents must be resolved before
            // children, and base.InitializeComponents runs last.
            _stampsAnimationContainer = _sceneObject.FindById<ControlNode>("StampsAnimationContainer");
            _stampItContainer = _stampsAnimationContainer.FindById<ContainerNode>("StampItContainer");
            _estimatedPrize = _stampItContainer.FindById<ControlNode>("estimatedPrize");
            _stampIt = _stampItContainer.FindById<BitmapTextNode>("stampIt");
            _stampContainer = _stampItContainer.FindById<ContainerNode>("StampContainer");
            _txt_timer = _estimatedPrize.FindById<BitmapTextNode>("Txt_timer");
            _expireTxt = _estimatedPrize.FindById<BitmapTextNode>("ExpireTxt");
            _txt_amount = _estimatedPrize.FindById<BitmapTextNode>("txt_amount");
            _txt_yourPrize = _estimatedPrize.FindById<BitmapTextNode>("txt_yourPrize");
            _txtYourCard = _estimatedPrize.FindById<BitmapTextNode>("txtYourCard");
            _txtGoldenAmountInfo = _estimatedPrize.FindById<BitmapTextNode>("txtGoldenAmountInfo");
            _txtStartFilling = _estimatedPrize.FindById<BitmapTextNode>("txtStartFilling");
            _txtCurrentPrize = _estimatedPrize.FindById<BitmapTextNode>("txtCurrentPrize");
            _estimatedPrizetexts = _estimatedPrize.FindAllById<ContainerNode>("texts");
            // Plural-day nodes are found through the collection of "texts" containers rather than
            // a single parent.
            _plural_day_zero = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _estimatedPrizetexts.FindById<BitmapTextNode>("plural_day_other");
            // These four nodes are searched from the scene root, not within the estimated-prize
            // node.
            _txt_amount_your_stamp_card = _sceneObject.FindById<BitmapTextNode>("txt_amount_your_stamp_card");
            _txt_amount_0 = _sceneObject.FindById<BitmapTextNode>("txt_amount_0");
            _txt_yourPrize_start_filling = _sceneObject.FindById<BitmapTextNode>("txt_yourPrize_start_filling");
            _txt_yourPrize_your_estimated_prize = _sceneObject.FindById<BitmapTextNode>("txt_yourPrize_your_estimated_prize");
            base.InitializeComponents();
        }


        /// <summary>
        /// Each plural-day property returns the displayed text of its day-count variant node.
        /// </summary>
        public string PluralDayZeroText => _plural_day_zero.GetVisualText();


        public string PluralDayOneText => _plural_day_one.GetVisualText();


        public string PluralDayTwoText => _plural_day_two.GetVisualText();


        public string PluralDayFewText => _plural_day_few.GetVisualText();


        public string PluralDayManyText => _plural_day_many.GetVisualText();


        public string PluralDayOtherText => _plural_day_other.GetVisualText();


        /// <summary>
        /// These read the same nodes as YourStampCardText, YourPrizeStartFillingText and
        /// YourEstimatedPrizeText, plus the zero-amount node.
        /// </summary>
        public string TxtAmountYourStampCardText => _txt_amount_your_stamp_card.GetVisualText();


        public string TxtAmount0Text => _txt_amount_0.GetVisualText();


        public string TxtYourPrizeStartFillingText => _txt_yourPrize_start_filling.GetVisualText();


        public string TxtYourPrizeYourEstimatedPrizeText => _txt_yourPrize_your_estimated_prize.GetVisualText();
    }
}
