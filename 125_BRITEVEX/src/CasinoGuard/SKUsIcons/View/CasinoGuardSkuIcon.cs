/*
 * Shows one SKU icon with its tooltip. It switches the icon, rareness and tooltip widgets by
 * posting or sending named events to their state machines, hosts icons supplied from outside
 * scaled to fit, and reads localized strings straight from text nodes in the scene.
 * InitializeComponents finds every node by id; the constructor then stores the hours template text
 * and builds the tooltip with ShowTooltip and Tooltip_EmptyTooltip as its callbacks. Plural
 * strings are resolved on each call by passing the _texts container and an id pattern to the
 * plural resolver. Dispose disables the tooltip, then cancels and disposes the token source used
 * by async tooltip posts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using BRITEVEX.CasinoGuard.Tooltips.View;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.SkuHandler.API.View;
using SF.Common.UI;
using Monosyne.Ext.Utils;


using Monosyne.Ext;
namespace BRITEVEX.CasinoGuard.SKUsIcons.View
{
    /// <summary>
    /// Ties the control to the named V3 scene object. Every id that InitializeComponents looks up
    /// must exist in that scene.
    /// </summary>
    [SceneResource("CasinoGuard/SKUsIcons/sceneStashSKUsIcons.object", ScreenConstructor.Gui, SceneVersion.V3)]
    public class CasinoGuardSkuIcon :UIControlV3, ICasinoGuardSkuIcon, ISkuOwner, ICasinoGuardSkuIconTextProvider
    {
        /// <summary>
        /// The suffix passed to TrySetState fills this pattern. For example, "64" becomes "SKU_64",
        /// the same name that SKUsIcons_SKU64 posts.
        /// </summary>
        private const string StateTemplate = "SKU_{0}";
        /// <summary>
        /// TrySetRareness fills this with the number. For example, 3 becomes "rareness_3", the
        /// state that CardsRareness_Rareness3 posts.
        /// </summary>
        private const string RarenessTemplate = "rareness_{0}";
        /// <summary>
        /// The {0} placeholder in these plural patterns stands where the node ids under _texts
        /// carry the suffixes zero, one, two, few, many and other. Each pattern must match those
        /// ids exactly, including the "Hits" spelling used by the hint nodes.
        /// </summary>
        private const string CardsPattern = "txtContent_SlotoCards_numStars_{0}";
        private const string ShinyCardsPattern = "txtContent_ShinyCards_numCards_{0}";
        private const string GemsPattern = "txtContent_Gems_numGems_{0}";
        private const string PicksPattern = "txtContent_ExtraPick_numPicks_{0}";
        private const string HintsPattern = "txtContent_Hits_numHits_{0}";
        private readonly ICasinoGuardTooltip _casinoGuardTooltip;
        /// <summary>
        /// Owned by this control. Its token goes to the async "staticTooltip" post, and it is
        /// cancelled and disposed only in Dispose.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly IPluralTextResolver _pluralTextResolver;
        /// <summary>
        /// Copied once in the constructor from the hours text node. SkuTextTemplate keeps returning
        /// this first text even if the node's text changes later.
        /// </summary>
        private readonly string _hoursTemplate;
        
        
        /// <summary>
        /// These public node fields are null until InitializeComponents assigns them by id. Code
        /// reading them must run after that method.
        /// </summary>
        public WidgetNode _tooltip;
        public WidgetNode _sKUsIcons;
        [UsedImplicitly]
        public BitmapTextNode _txtSKUsAmount_Hours;
        [UsedImplicitly]
        public BitmapTextNode _txtSKUsAmount;

        public ContainerNode _texts;
        public BitmapTextNode _txtContent;
        public ControlNode _cardsRareness;
        public ContainerNode _externalIcon;
        
        public BitmapTextNode _txtContent_Machine_GameMania_With_Hours;
        public BitmapTextNode _txtContent_SlotoCards_numStars_zero;
        public BitmapTextNode _txtContent_SlotoCards_numStars_one;
        public BitmapTextNode _txtContent_SlotoCards_numStars_two;
        public BitmapTextNode _txtContent_SlotoCards_numStars_many;
        public BitmapTextNode _txtContent_SlotoCards_numStars_few;
        public BitmapTextNode _txtContent_SlotoCards_numStars_other;
        public BitmapTextNode _txtContent_ShinyCards_numCards_zero;
        public BitmapTextNode _txtContent_ShinyCards_numCards_one;
        public BitmapTextNode _txtContent_ShinyCards_numCards_two;
        public BitmapTextNode _txtContent_ShinyCards_numCards_many;
        public BitmapTextNode _txtContent_ShinyCards_numCards_few;
        public BitmapTextNode _txtContent_ShinyCards_numCards_other;
        public BitmapTextNode _txtContent_Hits_numHits_zero;
        public BitmapTextNode _txtContent_Hits_numHits_one;
        public BitmapTextNode _txtContent_Hits_numHits_two;
        public BitmapTextNode _txtContent_Hits_numHits_many;
        public BitmapTextNode _txtContent_Hits_numHits_few;
        public BitmapTextNode _txtContent_Hits_numHits_other;
        public BitmapTextNode _txtContent_ExtraPick_numPicks_zero;
        public BitmapTextNode _txtContent_ExtraPick_numPicks_one;
        public BitmapTextNode _txtContent_ExtraPick_numPicks_two;
        public BitmapTextNode _txtContent_ExtraPick_numPicks_many;
        public BitmapTextNode _txtContent_ExtraPick_numPicks_few;
        public BitmapTextNode _txtContent_ExtraPick_numPicks_other;
        public BitmapTextNode _txtContent_Gems_numGems_zero;
        public BitmapTextNode _txtContent_Gems_numGems_one;
        public BitmapTextNode _txtContent_Gems_numGems_two;
        public BitmapTextNode _txtContent_Gems_numGems_many;
        public BitmapTextNode _txtContent_Gems_numGems_few;
        public BitmapTextNode _txtContent_Gems_numGems_other;
        public BitmapTextNode _txtContent_MegaBonanza;
        public BitmapTextNode _txtContent_StarDice;
        public BitmapTextNode _txtContent_LevelBoom;

        /// <summary>
        /// The body reads _txtSKUsAmount_Hours and _sKUsIcons, so it depends on
        /// InitializeComponents having assigned those nodes before it runs.
        /// </summary>
        public CasinoGuardSkuIcon([NotNull] ContainerNode node, [NotNull] IHierarchicContentManager contentManager, CasinoGuardTooltip.Factory tooltipFactory, IPluralTextResolver pluralTextResolver) : base(node, contentManager)
        {
            _pluralTextResolver = pluralTextResolver;
            _cancellationTokenSource = new CancellationTokenSource();
            
            _hoursTemplate = _txtSKUsAmount_Hours.TextRenderer.Text;
            
            // The factory receives the icon widget, ShowTooltip as the Task-returning callback,
            // and Tooltip_EmptyTooltip as the callback that posts "emptyTooltip". The returned
            // tooltip is kept so Dispose can disable it.
            _casinoGuardTooltip = tooltipFactory(_sKUsIcons, ShowTooltip, Tooltip_EmptyTooltip);
        }

        public string SkuTextTemplate => _hoursTemplate;
        public AbstractNode Node => this;

        /// <summary>
        /// Returns false without changing anything when the icon state machine has no state with
        /// the formatted id. Returns true after sending the event.
        /// </summary>
        public bool TrySetState(string stateSuffix)
        {
            return TrySetState(_sKUsIcons, string.Format(StateTemplate, stateSuffix));
        }

        public bool IsSupportText => true;

        /// <summary>
        /// Switches the icon widget to "SKU_external" before adding the icon under _externalIcon.
        /// It then scales the icon uniformly by the smaller of the width and height ratios, so the
        /// icon fits inside this control and keeps its aspect ratio. For example, a 200x100 control
        /// and a 100x100 icon give ratios 2 and 1, so the scale is 1.
        /// </summary>
        public void AddSku([NotNull] ISkuIcon skuIcon)
        {
            SKUsIcons_SKUExternal();
            _externalIcon.AddChild(skuIcon.Icon);

            // The cast to float makes both ratios floating-point divisions. An icon with zero
            // width or height gives an infinite or NaN ratio rather than an exception.
            var w = (float)BoundingRect.Width / skuIcon.Icon.BoundingRect.Width;
            var h = (float)BoundingRect.Height / skuIcon.Icon.BoundingRect.Height;

            skuIcon.Icon.TransformModel.ScaleX = Math.Min(w, h);
            skuIcon.Icon.TransformModel.ScaleY = Math.Min(w, h);
        }

        /// <summary>
        /// Writes the amount node through TextRenderer. The hours node, and with it
        /// SkuTextTemplate, is left untouched.
        /// </summary>
        public void SetText(string text)
        {
            _txtSKUsAmount.TextRenderer.Text = text;
        }

        /// <summary>
        /// Like TrySetState, this returns false when the rareness state machine has no matching
        /// state. A number outside the states in the art, such as 0 or 6, then changes nothing.
        /// </summary>
        public bool TrySetRareness(int rareness)
        {
            return TrySetState(_cardsRareness, string.Format(RarenessTemplate, rareness));
        }

        /// <summary>
        /// The tooltip body text is set through TextLineRenderer, not the TextRenderer used by
        /// SetText.
        /// </summary>
        public void SetTooltipData(string text)
        {
            _txtContent.TextLineRenderer.Text = text;
        }

        /// <summary>
        /// Non-plural strings are read as whatever the text node currently shows, so they follow
        /// the art's localization rather than any string in code.
        /// </summary>
        public string GetGameManiaTranslation()
        {
            return _txtContent_Machine_GameMania_With_Hours.GetVisualText();
        }

        /// <summary>
        /// A new resolver is built from the art on every call. Changes to the nodes under _texts
        /// are picked up the next time a string is resolved. The same steps apply to the gems,
        /// picks, hints and shiny methods below; only the pattern differs.
        /// </summary>
        public string GetCardsTranslation(int cardsCount)
        {
            var plural = _pluralTextResolver.InitFromArt(_texts, CardsPattern);

            return plural.Resolve(cardsCount);
        }

        public string GetLevelBoomTranslation()
        {
            return _txtContent_LevelBoom.GetVisualText();
        }

        public string GetStarDiceTranslation()
        {
            return _txtContent_StarDice.GetVisualText();
        }

        public string GetMegaBonanzaTranslation()
        {
            return _txtContent_MegaBonanza.GetVisualText();
        }

        public string GetGemsTranslation(int gemCount)
        {
            var plural = _pluralTextResolver.InitFromArt(_texts, GemsPattern);
            
            return plural.Resolve(gemCount);
        }

        public string GetExtraPickTranslation(int pickCount)
        {
            var plural = _pluralTextResolver.InitFromArt(_texts, PicksPattern);

            return plural.Resolve(pickCount);
        }

        public string GetHintsTranslation(int hintCount)
        {
            var plural = _pluralTextResolver.InitFromArt(_texts, HintsPattern);
            
            return plural.Resolve(hintCount);
        }

        public string GetShinyTranslation(int cardCount)
        {
            var plural = _pluralTextResolver.InitFromArt(_texts, ShinyCardsPattern);

            return plural.Resolve(cardCount);
        }

        /// <summary>
        /// Checks that the state exists before sending, so an unknown name returns false instead of
        /// sending an event no state handles. It sends through StateMachine.SendEvent directly,
        /// unlike the named helpers below, which call PostStateMachineEvent.
        /// </summary>
        private static bool TrySetState([NotNull] ControlNode node, string stateName)
        {
            if (node.StateMachine.FindStateById(stateName) == null)
            {
                return false;
            }

            node.StateMachine.SendEvent(new ParamEvent<string>(stateName));
            return true;
        }
	
	    /// <summary>
	    /// Posts the same "staticTooltip" event as Tooltip_StaticTooltip, but asynchronously and
	    /// with this control's cancellation token. Dispose can therefore cancel a post that has not
	    /// finished.
	    /// </summary>
	    private Task ShowTooltip()
	    {
		    return _tooltip.PostStateMachineEventAsync("staticTooltip", _cancellationTokenSource.Token);
	    }

        /// <summary>
        /// The tooltip is disabled before the token source is cancelled and disposed. ShowTooltip
        /// reads the source's Token, and that property throws ObjectDisposedException once the
        /// source is disposed. Nothing is released on the finalizer path; only the base class is
        /// called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                _casinoGuardTooltip.Disable();
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
            
            }
            base.Dispose(disposing);
        }
        public void Tooltip_EmptyTooltip()
        {
            _tooltip.PostStateMachineEvent("emptyTooltip");
        }

        public void Tooltip_StaticTooltip()
        {
            _tooltip.PostStateMachineEvent("staticTooltip");
        }

        /// <summary>
        /// Each helper posts one fixed event name to the icon widget's state machine. Unlike
        /// TrySetState, none of them checks first that the state exists.
        /// </summary>
        public void SKUsIcons_Empty()
        {
            _sKUsIcons.PostStateMachineEvent("empty");
        }

        public void SKUsIcons_SKU43SIMPLE()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_43_SIMPLE");
        }

        public void SKUsIcons_SKU43SHINY()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_43_SHINY");
        }

        public void SKUsIcons_SKU43GOLD()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_43_GOLD");
        }

        public void SKUsIcons_SKU43ACE()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_43_ACE");
        }

        public void SKUsIcons_SKU64()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_64");
        }

        public void SKUsIcons_SKU37()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_37");
        }

        public void SKUsIcons_SKU35()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_35");
        }

        public void SKUsIcons_SKU26()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_26");
        }

        public void SKUsIcons_SKU91()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_91");
        }

        public void SKUsIcons_SKU76()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_76");
        }

        public void SKUsIcons_SKU27()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_27");
        }

        /// <summary>
        /// AddSku calls this so the widget shows its external-icon state before a supplied icon is
        /// added.
        /// </summary>
        public void SKUsIcons_SKUExternal()
        {
            _sKUsIcons.PostStateMachineEvent("SKU_external");
        }

        /// <summary>
        /// These fixed rareness events use the same names that TrySetRareness builds for the
        /// numbers 1 to 5.
        /// </summary>
        public void CardsRareness_Rareness1()
        {
            _cardsRareness.PostStateMachineEvent("rareness_1");
        }

        public void CardsRareness_Rareness2()
        {
            _cardsRareness.PostStateMachineEvent("rareness_2");
        }

        public void CardsRareness_Rareness3()
        {
            _cardsRareness.PostStateMachineEvent("rareness_3");
        }

        public void CardsRareness_Rareness4()
        {
            _cardsRareness.PostStateMachineEvent("rareness_4");
        }

        public void CardsRareness_Rareness5()
        {
            _cardsRareness.PostStateMachineEvent("rareness_5");
        }
        /// <summary>
        /// The order of lookups matters. _tooltip and _sKUsIcons are found in the scene first,
        /// because _texts, _txtContent, _cardsRareness and _externalIcon are searched inside them.
        /// _texts must be assigned before the localized text nodes under it are looked up. The base
        /// implementation runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tooltip =_sceneObject.FindById<WidgetNode>("tooltip");
            _sKUsIcons =_sceneObject.FindById<WidgetNode>("SKUsIcons");
            _txtSKUsAmount_Hours = _sceneObject.FindById<BitmapTextNode>("txtSKUsAmount_Hours");
            _txtSKUsAmount = _sceneObject.FindById<BitmapTextNode>("txtSKUsAmount");
            _texts = _tooltip.FindById<ContainerNode>("texts");
            _txtContent = _tooltip.FindById<BitmapTextNode>("txtContent");
            _cardsRareness = _sKUsIcons.FindById<ControlNode>("cardsRareness");
            _externalIcon = _sKUsIcons.FindById<ContainerNode>("externalIcon");
            _txtContent_Machine_GameMania_With_Hours = _texts.FindById<BitmapTextNode>("txtContent_Machine_GameMania_With_Hours");
            _txtContent_SlotoCards_numStars_zero = _texts.FindById<BitmapTextNode>("txtContent_SlotoCards_numStars_zero");
            _txtContent_SlotoCards_numStars_one = _texts.FindById<BitmapTextNode>("txtContent_SlotoCards_numStars_one");
            _txtContent_SlotoCards_numStars_two = _texts.FindById<BitmapTextNode>("txtContent_SlotoCards_numStars_two");
            _txtContent_SlotoCards_numStars_many = _texts.FindById<BitmapTextNode>("txtContent_SlotoCards_numStars_many");
            _txtContent_SlotoCards_numStars_few = _texts.FindById<BitmapTextNode>("txtContent_SlotoCards_numStars_few");
            _txtContent_SlotoCards_numStars_other = _texts.FindById<BitmapTextNode>("txtContent_SlotoCards_numStars_other");
            _txtContent_ShinyCards_numCards_zero = _texts.FindById<BitmapTextNode>("txtContent_ShinyCards_numCards_zero");
            _txtContent_ShinyCards_numCards_one = _texts.FindById<BitmapTextNode>("txtContent_ShinyCards_numCards_one");
            _txtContent_ShinyCards_numCards_two = _texts.FindById<BitmapTextNode>("txtContent_ShinyCards_numCards_two");
            _txtContent_ShinyCards_numCards_many = _texts.FindById<BitmapTextNode>("txtContent_ShinyCards_numCards_many");
            _txtContent_ShinyCards_numCards_few = _texts.FindById<BitmapTextNode>("txtContent_ShinyCards_numCards_few");
            _txtContent_ShinyCards_numCards_other = _texts.FindById<BitmapTextNode>("txtContent_ShinyCards_numCards_other");
            _txtContent_Hits_numHits_zero = _texts.FindById<BitmapTextNode>("txtContent_Hits_numHits_zero");
            _txtContent_Hits_numHits_one = _texts.FindById<BitmapTextNode>("txtContent_Hits_numHits_one");
            _txtContent_Hits_numHits_two = _texts.FindById<BitmapTextNode>("txtContent_Hits_numHits_two");
            _txtContent_Hits_numHits_many = _texts.FindById<BitmapTextNode>("txtContent_Hits_numHits_many");
            _txtContent_Hits_numHits_few = _texts.FindById<BitmapTextNode>("txtContent_Hits_numHits_few");
            _txtContent_Hits_numHits_other = _texts.FindById<BitmapTextNode>("txtContent_Hits_numHits_other");
            _txtContent_ExtraPick_numPicks_zero = _texts.FindById<BitmapTextNode>("txtContent_ExtraPick_numPicks_zero");
            _txtContent_ExtraPick_numPicks_one = _texts.FindById<BitmapTextNode>("txtContent_ExtraPick_numPicks_one");
            _txtContent_ExtraPick_numPicks_two = _texts.FindById<BitmapTextNode>("txtContent_ExtraPick_numPicks_two");
            _txtContent_ExtraPick_numPicks_many = _texts.FindById<BitmapTextNode>("txtContent_ExtraPick_numPicks_many");
            _txtContent_ExtraPick_numPicks_few = _texts.FindById<BitmapTextNode>("txtContent_ExtraPick_numPicks_few");
            _txtContent_ExtraPick_numPicks_other = _texts.FindById<BitmapTextNode>("txtContent_ExtraPick_numPicks_other");
            _txtContent_Gems_numGems_zero = _texts.FindById<BitmapTextNode>("txtContent_Gems_numGems_zero");
            _txtContent_Gems_numGems_one = _texts.FindById<BitmapTextNode>("txtContent_Gems_numGems_one");
            _txtContent_Gems_numGems_two = _texts.FindById<BitmapTextNode>("txtContent_Gems_numGems_two");
            _txtContent_Gems_numGems_many = _texts.FindById<BitmapTextNode>("txtContent_Gems_numGems_many");
            _txtContent_Gems_numGems_few = _texts.FindById<BitmapTextNode>("txtContent_Gems_numGems_few");
            _txtContent_Gems_numGems_other = _texts.FindById<BitmapTextNode>("txtContent_Gems_numGems_other");
            _txtContent_MegaBonanza = _texts.FindById<BitmapTextNode>("txtContent_MegaBonanza");
            _txtContent_StarDice = _texts.FindById<BitmapTextNode>("txtContent_StarDice");
            _txtContent_LevelBoom = _texts.FindById<BitmapTextNode>("txtContent_LevelBoom");
            base.InitializeComponents();
        }
        /// <summary>
        /// Each property reads the node's visible text on every access and stores nothing. The
        /// value therefore reflects the art's current localization when it is read.
        /// </summary>
        public string TxtContentMachineGameManiaWithHoursText => _txtContent_Machine_GameMania_With_Hours.GetVisualText();
        public string TxtContentSlotoCardsNumStarsZeroText => _txtContent_SlotoCards_numStars_zero.GetVisualText();
        public string TxtContentSlotoCardsNumStarsOneText => _txtContent_SlotoCards_numStars_one.GetVisualText();
        public string TxtContentSlotoCardsNumStarsTwoText => _txtContent_SlotoCards_numStars_two.GetVisualText();
        public string TxtContentSlotoCardsNumStarsManyText => _txtContent_SlotoCards_numStars_many.GetVisualText();
        public string TxtContentSlotoCardsNumStarsFewText => _txtContent_SlotoCards_numStars_few.GetVisualText();
        public string TxtContentSlotoCardsNumStarsOtherText => _txtContent_SlotoCards_numStars_other.GetVisualText();
        public string TxtContentShinyCardsNumCardsZeroText => _txtContent_ShinyCards_numCards_zero.GetVisualText();
        public string TxtContentShinyCardsNumCardsOneText => _txtContent_ShinyCards_numCards_one.GetVisualText();
        public string TxtContentShinyCardsNumCardsTwoText => _txtContent_ShinyCards_numCards_two.GetVisualText();
        public string TxtContentShinyCardsNumCardsManyText => _txtContent_ShinyCards_numCards_many.GetVisualText();
        public string TxtContentShinyCardsNumCardsFewText => _txtContent_ShinyCards_numCards_few.GetVisualText();
        public string TxtContentShinyCardsNumCardsOtherText => _txtContent_ShinyCards_numCards_other.GetVisualText();
        public string TxtContentHitsNumHitsZeroText => _txtContent_Hits_numHits_zero.GetVisualText();
        public string TxtContentHitsNumHitsOneText => _txtContent_Hits_numHits_one.GetVisualText();
        public string TxtContentHitsNumHitsTwoText => _txtContent_Hits_numHits_two.GetVisualText();
        public string TxtContentHitsNumHitsManyText => _txtContent_Hits_numHits_many.GetVisualText();
        public string TxtContentHitsNumHitsFewText => _txtContent_Hits_numHits_few.GetVisualText();
        public string TxtContentHitsNumHitsOtherText => _txtContent_Hits_numHits_other.GetVisualText();
        public string TxtContentExtraPickNumPicksZeroText => _txtContent_ExtraPick_numPicks_zero.GetVisualText();
        public string TxtContentExtraPickNumPicksOneText => _txtContent_ExtraPick_numPicks_one.GetVisualText();
        public string TxtContentExtraPickNumPicksTwoText => _txtContent_ExtraPick_numPicks_two.GetVisualText();
        public string TxtContentExtraPickNumPicksManyText => _txtContent_ExtraPick_numPicks_many.GetVisualText();
        public string TxtContentExtraPickNumPicksFewText => _txtContent_ExtraPick_numPicks_few.GetVisualText();
        public string TxtContentExtraPickNumPicksOtherText => _txtContent_ExtraPick_numPicks_other.GetVisualText();
        public string TxtContentGemsNumGemsZeroText => _txtContent_Gems_numGems_zero.GetVisualText();
        public string TxtContentGemsNumGemsOneText => _txtContent_Gems_numGems_one.GetVisualText();
        public string TxtContentGemsNumGemsTwoText => _txtContent_Gems_numGems_two.GetVisualText();
        public string TxtContentGemsNumGemsManyText => _txtContent_Gems_numGems_many.GetVisualText();
        public string TxtContentGemsNumGemsFewText => _txtContent_Gems_numGems_few.GetVisualText();
        public string TxtContentGemsNumGemsOtherText => _txtContent_Gems_numGems_other.GetVisualText();
        public string TxtContentMegaBonanzaText => _txtContent_MegaBonanza.GetVisualText();
        public string TxtContentStarDiceText => _txtContent_StarDice.GetVisualText();
        public string TxtContentLevelBoomText => _txtContent_LevelBoom.GetVisualText();
    }
}
