/*
 * Drives a square popup that shows a clan challenge: background, clan and challenge logos, a
 * header and three description lines, a timer, an animated progress bar, a central button, an info
 * tooltip, a mid-reward tooltip and up to six extra reward slots. InitializeComponents binds the
 * scene nodes by id, and the constructor then wires button clicks to public events and places web
 * image nodes into holder containers. A caller, typically a presenter, pushes text, URLs and
 * states in through the setters, which either write a text renderer directly or post a named event
 * to a node's state machine. The view reports back through its events. ProgressReady fires when
 * the content animation emits "startFillProgress", and Disposing fires just before base disposal.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.View
{
    /// <summary>
    /// Binds the view to its scene object resource using the square screen constructor; every id
    /// looked up in InitializeComponents must exist in that scene.
    /// </summary>
    [SceneResource("Clans/Challenges/sceneChallengeArena@.object", ScreenConstructor.Square)]
    public class ClanChallengesArenaView : PopupV3<ChallengeArenaCloseAction>, IClanChallengesArenaView, IPresenterView, ISkuOwner
    {
        /// <summary>
        /// Duration passed to the progress bar animation in UpdateProgressBar, so each progress
        /// change eases over half a second instead of jumping.
        /// </summary>
        private const int ProgressAnimDurationMs = 500;

        /// <summary>
        /// Each event starts with an empty handler, so raising it never needs a null check even
        /// when nothing is subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action CloseClicked = () => { };
        public event Action BackClicked = () => { };
        public event Action CentralButtonClicked = () => { };
        public event Action InfoButtonClicked = () => { };
        /// <summary>
        /// Raised from the event filter set up in the constructor when the content animation state
        /// machine emits "startFillProgress"; a listener can wait for this before calling
        /// UpdateProgressBar so the fill plays once the progress area is visible.
        /// </summary>
        public event Action ProgressReady = () => { };

        /// <summary>
        /// These web image nodes are created in the constructor and added as children of scene
        /// holders; setting their Url is the only way the shown code changes which picture they
        /// display.
        /// </summary>
        private readonly WebImageNode _backgroundImageNode;
        private readonly WebImageNode _clanLogoImageNode;
        private readonly WebImageNode _challengeLogoImageNode;
        /// <summary>
        /// Nodes that a caller should leave out of a progress fade; the constructor fills it with
        /// the single content animation node.
        /// </summary>
        private readonly AbstractNode[] _progressFadeIgnoreObject;

        /// <summary>
        /// The body dereferences scene fields such as _closeBtn and _itemBgHolder, which are
        /// assigned only in InitializeComponents, so those nodes must already be bound by the time
        /// the body runs, i.e. during base construction.
        /// </summary>
        public ClanChallengesArenaView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager, WebImageLoader webImageLoader, IPluralTextResolver textResolver) : base(node, contentManager)
        {
            // Each click is forwarded through a lambda that raises the view's own event, so
            // subscribers attach to the view and never touch the button nodes.
            _closeBtn.Clicked += () => { CloseClicked(); };
            _backBtn.Clicked += () => { BackClicked(); };
            _centralBtn.Clicked += () => { CentralButtonClicked(); };
            _infoBtn.Clicked += () => { InfoButtonClicked(); };
            // Each WebImageNode is built from its holder's Game and the shared loader, then
            // parented under that holder so it inherits the holder's position and size in the
            // layout.
            _backgroundImageNode = new WebImageNode(_itemBgHolder.Game, webImageLoader, true);
            _itemBgHolder.AddChild(_backgroundImageNode);
            _clanLogoImageNode = new WebImageNode(_clanIconHolder.Game, webImageLoader, true);
            _clanIconHolder.AddChild(_clanLogoImageNode);
            _challengeLogoImageNode = new WebImageNode(_challengeIconHolder.Game, webImageLoader, true);
            _challengeIconHolder.AddChild(_challengeLogoImageNode);
            // The final reward and tooltip image nodes are readonly fields declared further down;
            // being readonly, they can only be assigned here in the constructor.
            _finalRewardImageNode = new WebImageNode(_mainRewardHolder.Game, webImageLoader, true);
            _mainRewardHolder.AddChild(_finalRewardImageNode);
            _tooltipIconImageNode = new WebImageNode(_extraRewardIconInTooltip.Game, webImageLoader, true);
            _extraRewardIconInTooltip.AddChild(_tooltipIconImageNode);
            // Only the content animation node is listed, so callers of ProgressFadeIgnoreObject
            // receive an array with exactly one element.
            _progressFadeIgnoreObject = new AbstractNode[]
            {
                _contentAnimStates
            };
            // The filter matches the "startFillProgress" event by name on the content animation
            // node and turns it into the ProgressReady event; renaming that event in the scene
            // silently stops ProgressReady from firing.
            _contentAnimStates.EventFilters.Add(new SF.Common.EventFilterByEventName("startFillProgress", () => { ProgressReady(); }));
            // Slot i of this array wraps additional reward item i, its icon container, and the
            // show and static state methods for that item, passed as method groups. The array
            // length must stay equal to SkuHoldersCount.
            SkuHolders = new ChallengeSkuUnitView[]
            {
                new ChallengeSkuUnitView(_additionalRewardItem0, _additionalRewardItem0itemStatesextraRewardIconInReward, AdditionalRewardItem0itemStates_ShowItem, AdditionalRewardItem0itemStates_StaticItem),
                new ChallengeSkuUnitView(_additionalRewardItem1, _additionalRewardItem1itemStatesextraRewardIconInReward, AdditionalRewardItem1itemStates_ShowItem, AdditionalRewardItem1itemStates_StaticItem),
                new ChallengeSkuUnitView(_additionalRewardItem2, _additionalRewardItem2itemStatesextraRewardIconInReward, AdditionalRewardItem2itemStates_ShowItem, AdditionalRewardItem2itemStates_StaticItem),
                new ChallengeSkuUnitView(_additionalRewardItem3, _additionalRewardItem3itemStatesextraRewardIconInReward, AdditionalRewardItem3itemStates_ShowItem, AdditionalRewardItem3itemStates_StaticItem),
                new ChallengeSkuUnitView(_additionalRewardItem4, _additionalRewardItem4itemStatesextraRewardIconInReward, AdditionalRewardItem4itemStates_ShowItem, AdditionalRewardItem4itemStates_StaticItem),
                new ChallengeSkuUnitView(_additionalRewardItem5, _additionalRewardItem5itemStatesextraRewardIconInReward, AdditionalRewardItem5itemStates_ShowItem, AdditionalRewardItem5itemStates_StaticItem)
            };
            // The resolver is only stored; the view exposes it through TimerTextResolver for
            // callers that format the timer text and does not use it itself.
            _timerTextResolver = textResolver;
        }

        /// <summary>
        /// Returns the plural text resolver given to the constructor, unchanged.
        /// </summary>
        public IPluralTextResolver TimerTextResolver => _timerTextResolver;

        /// <summary>
        /// Returns the same array instance on every read, so a caller that changes an element
        /// changes it for every later reader.
        /// </summary>
        public AbstractNode[] ProgressFadeIgnoreObject => _progressFadeIgnoreObject;

        /// <summary>
        /// The challenge content node is the root that InitializeComponents searches for most other
        /// nodes.
        /// </summary>
        public ContainerNode MainContainer => _challengeContent;

        /// <summary>
        /// Both containers hold the plural and status text variants found in InitializeComponents,
        /// exposed so callers can work on the text groups as a whole.
        /// </summary>
        public ContainerNode TimerTextsNode => _timerTxt_texts;
        public ContainerNode MidPrizeAmountTextsNode => _midPrizeAmount_texts;

        /// <summary>
        /// The three close methods differ only in the ChallengeArenaCloseAction passed to DoClose,
        /// which lets the popup's receiver decide how much of the surrounding UI to close: only
        /// this popup, the challenges, or the clan.
        /// </summary>
        public void ClosePopup()
        {
            DoClose(ChallengeArenaCloseAction.CloseOnly);
        }

        public void ClosePopupWithCloseAll()
        {
            DoClose(ChallengeArenaCloseAction.CloseChallenges);
        }

        public void ClosePopupWithCloseClan()
        {
            DoClose(ChallengeArenaCloseAction.CloseClan);
        }

        /// <summary>
        /// Each URL setter assigns the Url of the matching web image node created in the
        /// constructor, and that node does the loading through the shared WebImageLoader.
        /// </summary>
        public void SetBackgroundUrl(string url)
        {
            _backgroundImageNode.Url = url;
        }

        public void SetClanLogoUrl(string url)
        {
            _clanLogoImageNode.Url = url;
        }

        public void SetChallengeLogoUrl(string url)
        {
            _challengeLogoImageNode.Url = url;
        }

        public void SetFinalRewardLogoUrl(string url)
        {
            _finalRewardImageNode.Url = url;
        }

        /// <summary>
        /// The text setters cast the node's TextLineRenderer to ITextRenderer and replace its text;
        /// the node keeps its font and layout from the scene.
        /// </summary>
        public void SetHeader(string text)
        {
            ((ITextRenderer)_headerTxt.TextLineRenderer).Text = text;
        }

        public void SetDescriptionOne(string text)
        {
            ((ITextRenderer)_descriptionTxtLineOne.TextLineRenderer).Text = text;
        }

        public void SetDescriptionTwo(string text)
        {
            ((ITextRenderer)_descriptionTxtLineTwo.TextLineRenderer).Text = text;
        }

        public void SetDescriptionThree(string text)
        {
            ((ITextRenderer)_descriptionTxtLineThree.TextLineRenderer).Text = text;
        }

        public void SetChallengeIconTextOne(string text)
        {
            ((ITextRenderer)_challengeNameLineOne.TextLineRenderer).Text = text;
        }

        public void SetChallengeIconTextTwo(string text)
        {
            ((ITextRenderer)_challengeNameLineTwo.TextLineRenderer).Text = text;
        }

        public void SetTimerText(string text)
        {
            ((ITextRenderer)_timerTxt.TextLineRenderer).Text = text;
        }

        /// <summary>
        /// The timer state methods forward to the matching TimerStates_ wrappers, which post
        /// "active", "completed" or "expired" to the timer state machine.
        /// </summary>
        public void TimerStateActive()
        {
            TimerStates_Active();
        }

        public void TimerStateCompleted()
        {
            TimerStates_Completed();
        }

        public void TimerStateExpired()
        {
            TimerStates_Expired();
        }

        /// <summary>
        /// Puts the progress line and the progress text status into the active state together, so
        /// the bar colouring and the status label stay in step; the progress background state
        /// machine is not touched here.
        /// </summary>
        public void ProgressStateActive()
        {
            ProgLineStates_Active();
            ProgressTextStatus_ProgressTextStatusActive();
        }

        /// <summary>
        /// Same pairing as ProgressStateActive, for the completed state; the text status event name
        /// is spelled "progressTextStatusComleted" and must match the scene exactly.
        /// </summary>
        public void ProgressStateCompleted()
        {
            ProgLineStates_Completed();
            ProgressTextStatus_ProgressTextStatusComleted();
        }

        public void ProgressStateExpired()
        {
            ProgLineStates_Expired();
            ProgressTextStatus_ProgressTextStatusExpired();
        }

        /// <summary>
        /// Hide and Show toggle visibility at once, without animation. FadeInCentralButton and
        /// FadeOutCentralButton instead post the "intro" and "hide" animation events and leave the
        /// Hidden flag as it is.
        /// </summary>
        public void HideCentralButton()
        {
            _centralBtn.Hidden = true;
        }

        /// <summary>
        /// Posts "intro" to the central button's state machine; if the button was hidden with
        /// HideCentralButton, the animation plays on a hidden node unless ShowCentralButton is
        /// called too.
        /// </summary>
        public void FadeInCentralButton()
        {
            CentralBtn_Intro();
        }

        /// <summary>
        /// Posts the "hide" animation event only; Hidden stays false afterwards.
        /// </summary>
        public void FadeOutCentralButton()
        {
            CentralBtn_Hide();
        }

        public void ShowCentralButton()
        {
            _centralBtn.Hidden = false;
        }

        public void SetCentralButtonText(string buttonText)
        {
            ((ITextRenderer)_nameBtn.TextLineRenderer).Text = buttonText;
        }

        /// <summary>
        /// Hands the target value to the progress bar, which animates from its current value over
        /// ProgressAnimDurationMs, so calling again within 500 ms starts from wherever the previous
        /// animation had reached.
        /// </summary>
        public void UpdateProgressBar(float progress)
        {
            _progressBar.AnimateValue(progress, ProgressAnimDurationMs);
        }

        /// <summary>
        /// Writes the same text into the active and the expired status labels, so whichever label
        /// the progress text state machine shows already holds the current value.
        /// </summary>
        public void UpdateProgressText(string progressText)
        {
            ((ITextRenderer)_progressActiveStatusTxt.TextLineRenderer).Text = progressText;
            ((ITextRenderer)_progressExpiredStatusTxt.TextLineRenderer).Text = progressText;
        }

        /// <summary>
        /// ShowInfoRewardTooltip and ShowExtraInfoRewardTooltip post different events to the same
        /// tooltip node, the second choosing the variant with SKUs; HideInfoRewardTooltip closes
        /// either one.
        /// </summary>
        public void ShowInfoRewardTooltip()
        {
            Tooltip_ShowTooltip();
        }

        /// <summary>
        /// Posts "showTooltipWithSkus", which selects the variant of the info tooltip that includes
        /// SKUs.
        /// </summary>
        public void ShowExtraInfoRewardTooltip()
        {
            Tooltip_ShowTooltipWithSkus();
        }

        public void HideInfoRewardTooltip()
        {
            Tooltip_HideTooltip();
        }

        public void SetChallengeReward(string challengeRewardText)
        {
            ((ITextRenderer)_challengeRewardTxt.TextLineRenderer).Text = challengeRewardText;
        }

        /// <summary>
        /// Disabled and Enabled post "disabled" and "up" to the info button's own state machine,
        /// changing how the button looks and reacts while it stays visible. HideInfoButton and
        /// ShowInfoButton toggle the whole container instead.
        /// </summary>
        public void DisabledInfoButton()
        {
            InfoBtn_Disabled();
        }

        public void EnabledInfoButton()
        {
            InfoBtn_Up();
        }

        /// <summary>
        /// Hides the container rather than the button, so the button and anything else placed in
        /// infoBtnContainer disappear together.
        /// </summary>
        public void HideInfoButton()
        {
            _infoBtnContainer.Hidden = true;
        }

        public void ShowInfoButton()
        {
            _infoBtnContainer.Hidden = false;
        }

        /// <summary>
        /// Container in the content area where callers can place extra reward content.
        /// </summary>
        public ContainerNode ExtraRewardHolder => _extraRewardHolder;

        /// <summary>
        /// The SKU icon given to AddSku; ShowMidRewardTooltip dereferences it in both branches, so
        /// AddSku must run before the first tooltip is shown.
        /// </summary>
        private ISkuIcon _skuIcon;

        /// <summary>
        /// Must equal the length of the SkuHolders array built in the constructor and the number of
        /// additionalRewardItem nodes bound in InitializeComponents.
        /// </summary>
        public const int SkuHoldersCount = 6;

        /// <summary>
        /// Get-only property assigned once in the constructor; index 0 to 5 corresponds to
        /// additionalRewardItem0 to additionalRewardItem5.
        /// </summary>
        public ChallengeSkuUnitView[] SkuHolders { get; }
        private readonly WebImageNode _tooltipIconImageNode;
        private readonly WebImageNode _finalRewardImageNode;
        private readonly IPluralTextResolver _timerTextResolver;

        /// <summary>
        /// Fills the mid-reward tooltip and returns the task of its "showTooltip" state machine
        /// event. Either a web image or the SKU icon is shown in the tooltip icon area, never both.
        /// For example, an empty imageUrl with a model shows the SKU icon for that model, while a
        /// non-empty imageUrl hides the SKU icon and loads the image.
        /// </summary>
        public Task ShowMidRewardTooltip(string imageUrl, SkuModel model, string description)
        {
            // A null imageUrl is treated the same as an empty one and takes the SKU icon branch.
            if (string.IsNullOrEmpty(imageUrl))
            {
                // Clearing the sprite frame sheet reference removes a picture left over from an
                // earlier URL, so it does not show behind the SKU icon.
                _tooltipIconImageNode.SpriteFrameSheetReference = null;
                _skuIcon.Icon.Hidden = false;
                _skuIcon.SetModel(model);
            }
            else
            {
                // The web image node's old sprite is not cleared here, since setting Url replaces
                // it with the new image.
                _skuIcon.Icon.Hidden = true;
                _tooltipIconImageNode.Url = imageUrl;
            }

            ((ITextRenderer)_midPrizeAmount.TextLineRenderer).Text = description;
            // The returned task lets the caller await the tooltip's show animation; the
            // synchronous MidRewardTooltip_ShowTooltip posts the same event without a task.
            return _midRewardTooltip.PostStateMachineEventAsync("showTooltip");
        }

        /// <summary>
        /// Animated and static variants post "showReward" and "staticReward" to the content
        /// animation node; the static one suits a reward that should appear without replaying its
        /// animation.
        /// </summary>
        public void ShowFinalRewardAnimated()
        {
            ContentAnimStates_ShowReward();
        }

        public void ShowFinalRewardStatic()
        {
            ContentAnimStates_StaticReward();
        }

        public void SetFinalReceivedCoinsAmount(string formattedCoinsValue)
        {
            ((ITextRenderer)_coinsRewardTxt.TextLineRenderer).Text = formattedCoinsValue;
        }

        public void ShowPersonalEffortText(string personalEffortText)
        {
            ((ITextRenderer)_effortTxt.TextLineRenderer).Text = personalEffortText;
        }

        public void SetYourRewardText(string rewardText)
        {
            ((ITextRenderer)_yourRewardTxt.TextLineRenderer).Text = rewardText;
        }

        /// <summary>
        /// Disposing is raised before base disposal, so subscribers can still reach the scene nodes
        /// while they unsubscribe or cancel their work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Disposing();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Part of the ISkuOwner implementation; always reports false.
        /// </summary>
        public bool IsSupportText => false;

        /// <summary>
        /// Stores the icon for ShowMidRewardTooltip, parents it under the tooltip icon container
        /// and scales it to fill that container.
        /// </summary>
        public void AddSku(ISkuIcon skuIcon)
        {
            _skuIcon = skuIcon;
            // AddChild runs before the scaling, and the icon's own BoundingRect is read afterwards
            // as the unscaled size to compare against.
            _extraRewardIconInTooltip.AddChild(skuIcon.Icon);
            // The axes are scaled separately, so the icon is stretched to the holder's shape
            // rather than kept in proportion. For example, a 100x50 holder and a 200x200 icon give
            // ScaleX 0.5 and ScaleY 0.25. Because this is float division, a zero-size icon gives
            // an infinite or NaN scale instead of an exception.
            _skuIcon.Icon.TransformModel.ScaleX = (float)_extraRewardIconInTooltip.BoundingRect.Width / (float)_skuIcon.Icon.BoundingRect.Width;
            _skuIcon.Icon.TransformModel.ScaleY = (float)_extraRewardIconInTooltip.BoundingRect.Height / (float)_skuIcon.Icon.BoundingRect.Height;
        }

        public void SetText(string description)
        {
        }

        /// <summary>
        /// Each wrapper below posts one fixed event name to one scene node's state machine; the
        /// names must match the events defined in the scene resource, because the code has no other
        /// check.
        /// </summary>
        public void ContentAnimStates_ShowProgress() { _contentAnimStates.PostStateMachineEvent("showProgress"); }
        public void ContentAnimStates_ShowReward() { _contentAnimStates.PostStateMachineEvent("showReward"); }
        public void ContentAnimStates_StaticReward() { _contentAnimStates.PostStateMachineEvent("staticReward"); }
        public void ProgBgStates_Active() { _progBgStates.PostStateMachineEvent("active"); }
        public void ProgBgStates_Expired() { _progBgStates.PostStateMachineEvent("expired"); }
        public void ProgBgStates_Completed() { _progBgStates.PostStateMachineEvent("completed"); }
        public void ProgLineStates_Active() { _progLineStates.PostStateMachineEvent("active"); }
        public void ProgLineStates_Completed() { _progLineStates.PostStateMachineEvent("completed"); }
        public void ProgLineStates_Expired() { _progLineStates.PostStateMachineEvent("expired"); }
        public void ProgressTextStatus_ProgressTextStatusHide() { _progressTextStatus.PostStateMachineEvent("progressTextStatusHide"); }
        public void ProgressTextStatus_ProgressTextStatusActive() { _progressTextStatus.PostStateMachineEvent("progressTextStatusActive"); }
        public void ProgressTextStatus_ProgressTextStatusExpired() { _progressTextStatus.PostStateMachineEvent("progressTextStatusExpired"); }
        /// <summary>
        /// Event name used as it stands, with the spelling the scene defines;
        /// ProgressStateCompleted depends on it.
        /// </summary>
        public void ProgressTextStatus_ProgressTextStatusComleted() { _progressTextStatus.PostStateMachineEvent("progressTextStatusComleted"); }
        public void InfoBtn_Up() { _infoBtn.PostStateMachineEvent("up"); }
        public void InfoBtn_Disabled() { _infoBtn.PostStateMachineEvent("disabled"); }
        public void LogoAnim_HideLogoAnim() { _logoAnim.PostStateMachineEvent("hideLogoAnim"); }
        public void LogoAnim_ShowLogoAnim() { _logoAnim.PostStateMachineEvent("showLogoAnim"); }
        public void Tooltip_HideTooltip() { _tooltip.PostStateMachineEvent("hideTooltip"); }
        public void Tooltip_ShowTooltip() { _tooltip.PostStateMachineEvent("showTooltip"); }
        public void Tooltip_ShowTooltipWithSkus() { _tooltip.PostStateMachineEvent("showTooltipWithSkus"); }
        /// <summary>
        /// Per-slot reward item states. The show and static methods are handed to the SkuHolders
        /// entries in the constructor, while the hide methods are only available to direct callers.
        /// </summary>
        public void AdditionalRewardItem5itemStates_HideItem() { _additionalRewardItem5itemStates.PostStateMachineEvent("hideItem"); }
        public void AdditionalRewardItem5itemStates_ShowItem() { _additionalRewardItem5itemStates.PostStateMachineEvent("showItem"); }
        public void AdditionalRewardItem5itemStates_StaticItem() { _additionalRewardItem5itemStates.PostStateMachineEvent("staticItem"); }
        public void AdditionalRewardItem4itemStates_HideItem() { _additionalRewardItem4itemStates.PostStateMachineEvent("hideItem"); }
        public void AdditionalRewardItem4itemStates_ShowItem() { _additionalRewardItem4itemStates.PostStateMachineEvent("showItem"); }
        public void AdditionalRewardItem4itemStates_StaticItem() { _additionalRewardItem4itemStates.PostStateMachineEvent("staticItem"); }
        public void AdditionalRewardItem3itemStates_HideItem() { _additionalRewardItem3itemStates.PostStateMachineEvent("hideItem"); }
        public void AdditionalRewardItem3itemStates_ShowItem() { _additionalRewardItem3itemStates.PostStateMachineEvent("showItem"); }
        public void AdditionalRewardItem3itemStates_StaticItem() { _additionalRewardItem3itemStates.PostStateMachineEvent("staticItem"); }
        public void AdditionalRewardItem2itemStates_HideItem() { _additionalRewardItem2itemStates.PostStateMachineEvent("hideItem"); }
        public void AdditionalRewardItem2itemStates_ShowItem() { _additionalRewardItem2itemStates.PostStateMachineEvent("showItem"); }
        public void AdditionalRewardItem2itemStates_StaticItem() { _additionalRewardItem2itemStates.PostStateMachineEvent("staticItem"); }
        public void AdditionalRewardItem1itemStates_HideItem() { _additionalRewardItem1itemStates.PostStateMachineEvent("hideItem"); }
        public void AdditionalRewardItem1itemStates_ShowItem() { _additionalRewardItem1itemStates.PostStateMachineEvent("showItem"); }
        public void AdditionalRewardItem1itemStates_StaticItem() { _additionalRewardItem1itemStates.PostStateMachineEvent("staticItem"); }
        public void AdditionalRewardItem0itemStates_HideItem() { _additionalRewardItem0itemStates.PostStateMachineEvent("hideItem"); }
        public void AdditionalRewardItem0itemStates_ShowItem() { _additionalRewardItem0itemStates.PostStateMachineEvent("showItem"); }
        public void AdditionalRewardItem0itemStates_StaticItem() { _additionalRewardItem0itemStates.PostStateMachineEvent("staticItem"); }
        /// <summary>
        /// Central button events: ShowCentralButton and HideCentralButton use none of them, while
        /// FadeInCentralButton and FadeOutCentralButton use "intro" and "hide".
        /// </summary>
        public void CentralBtn_Intro() { _centralBtn.PostStateMachineEvent("intro"); }
        public void CentralBtn_Up() { _centralBtn.PostStateMachineEvent("up"); }
        public void CentralBtn_Transition() { _centralBtn.PostStateMachineEvent("transition"); }
        public void CentralBtn_Hide() { _centralBtn.PostStateMachineEvent("hide"); }
        public void CentralBtn_Default() { _centralBtn.PostStateMachineEvent("default"); }
        public void TimerAnimStates_ShowTimer() { _timerAnimStates.PostStateMachineEvent("showTimer"); }
        public void TimerAnimStates_StaticTimer() { _timerAnimStates.PostStateMachineEvent("staticTimer"); }
        public void TimerStates_Active() { _timerStates.PostStateMachineEvent("active"); }
        public void TimerStates_Expired() { _timerStates.PostStateMachineEvent("expired"); }
        public void TimerStates_Completed() { _timerStates.PostStateMachineEvent("completed"); }
        public void HeaderStates_HideHeader() { _headerStates.PostStateMachineEvent("hideHeader"); }
        public void HeaderStates_ShowHeader() { _headerStates.PostStateMachineEvent("showHeader"); }
        public void HeaderStates_IdleHeader() { _headerStates.PostStateMachineEvent("idleHeader"); }
        public void BackBtn_Up() { _backBtn.PostStateMachineEvent("up"); }
        public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }
        /// <summary>
        /// Synchronous counterpart of the event posted by ShowMidRewardTooltip; this one only posts
        /// the event and does not fill the icon or text.
        /// </summary>
        public void MidRewardTooltip_HideTooltip() { _midRewardTooltip.PostStateMachineEvent("hideTooltip"); }
        public void MidRewardTooltip_ShowTooltip() { _midRewardTooltip.PostStateMachineEvent("showTooltip"); }
        public void ConfetyAnim_HideConfety() { _confetyAnim.PostStateMachineEvent("hideConfety"); }
        public void ConfetyAnim_ShowConfety() { _confetyAnim.PostStateMachineEvent("showConfety"); }

        /// <summary>
        /// The public node fields below are all assigned in InitializeComponents and read elsewhere
        /// in the view; they are null until that method runs.
        /// </summary>
        public ControlNode _challengeContent;
        public RenderTargetNode _confetyRT;
        public ControlNode _itemBgHolder;
        public ControlNode _contentAnimStates;
        public ButtonNode _centralBtn;
        public ControlNode _timerAnimStates;
        public ControlNode _headerStates;
        public ButtonNode _backBtn;
        public ButtonNode _closeBtn;
        public ControlNode _midRewardTooltip;
        public ControlNode _confetyAnim;
        public BitmapTextNode _descriptionTxtLineOne;
        public BitmapTextNode _descriptionTxtLineTwo;
        public BitmapTextNode _descriptionTxtLineThree;
        public ControlNode _progBgStates;
        public ProgressBarNode _progressBar;
        public ControlNode _progressTextStatus;
        public ContainerNode _infoBtnContainer;
        public ContainerNode _mainRewardContainer;
        public ContainerNode _challengeIconContainer;
        public ControlNode _tooltip;
        /// <summary>
        /// The six BoundsLayoutElementNode reward items are each searched for an "itemStates" child
        /// and then an "extraRewardIconInReward" container, giving the three per-slot fields that a
        /// ChallengeSkuUnitView receives.
        /// </summary>
        public BoundsLayoutElementNode _additionalRewardItem5;
        public BoundsLayoutElementNode _additionalRewardItem4;
        public BoundsLayoutElementNode _additionalRewardItem3;
        public BoundsLayoutElementNode _additionalRewardItem2;
        public BoundsLayoutElementNode _additionalRewardItem1;
        public BoundsLayoutElementNode _additionalRewardItem0;
        public ContainerNode _extraRewardHolder;
        public BitmapTextNode _effortTxt;
        public BitmapTextNode _coinsRewardTxt;
        public ContainerNode _yourRewardTxt_;
        public BitmapTextNode _nameBtn;
        public ContainerNode _texts;
        public ControlNode _timerStates;
        public BitmapTextNode _headerTxt;
        public ContainerNode _clanIconHolder;
        public BoundsLayoutElementNode _midPrizeAmount_;
        public ContainerNode _extraRewardIconInTooltip;
        public ControlNode _progLineStates;
        public ContainerNode _progressCompleteTxt;
        public ButtonNode _infoBtn;
        public ContainerNode _mainRewardHolder;
        public ControlNode _logoAnim;
        public ContainerNode _challengeIconHolder;
        public LayeredBitmap2TextNode _challengeNameLineOne;
        public LayeredBitmap2TextNode _challengeNameLineTwo;
        public BitmapTextNode _challengeRewardTxt;
        public BitmapTextNode _yourRewardTxt;
        public BitmapTextNode _nameBtn_Collect;
        public ContainerNode _timerTxt_;
        public BitmapTextNode _midPrizeAmount;
        /// <summary>
        /// Each of these is the state machine node of one reward item, posted to by the
        /// AdditionalRewardItemN wrappers.
        /// </summary>
        public ControlNode _additionalRewardItem5itemStates;
        public ControlNode _additionalRewardItem4itemStates;
        public ControlNode _additionalRewardItem3itemStates;
        public ControlNode _additionalRewardItem2itemStates;
        public ControlNode _additionalRewardItem1itemStates;
        public ControlNode _additionalRewardItem0itemStates;
        public ContainerNode _yourRewardTxt_texts;
        public ContainerNode _midPrizeAmount_texts;
        public BitmapTextNode _progressActiveStatusTxt;
        public BitmapTextNode _progressExpiredStatusTxt;
        public BitmapTextNode _txtChallengeCompleted;
        public BitmapTextNode _yourRewardTxt_wereAdded;
        public BitmapTextNode _yourRewardTxt_yourReward;
        public ContainerNode _timerTxt_texts;
        public BitmapTextNode _timerTxt;
        public BitmapTextNode _txtTimesUp;
        public BitmapTextNode _txtWeDidIt;
        /// <summary>
        /// Text variants for the zero, one, two, few, many and other plural categories, together
        /// with hour and pack variants, all held inside the mid prize amount texts container.
        /// </summary>
        public BitmapTextNode _midPrizeAmount_daysCollected_one;
        public BitmapTextNode _midPrizeAmount_daysCollected_other;
        public BitmapTextNode _midPrizeAmount_daysCollected_many;
        public BitmapTextNode _midPrizeAmount_daysCollected_few;
        public BitmapTextNode _midPrizeAmount_daysCollected_two;
        public BitmapTextNode _midPrizeAmount_daysCollected_zero;
        public BitmapTextNode _midPrizeAmount_hrCollected;
        public BitmapTextNode _midPrizeAmount_packCollected;
        public BitmapTextNode _midPrizeAmount_packTitle;
        public ContainerNode _additionalRewardItem5itemStatesextraRewardIconInReward;
        public ContainerNode _additionalRewardItem4itemStatesextraRewardIconInReward;
        public ContainerNode _additionalRewardItem3itemStatesextraRewardIconInReward;
        public ContainerNode _additionalRewardItem2itemStatesextraRewardIconInReward;
        public ContainerNode _additionalRewardItem1itemStatesextraRewardIconInReward;
        public ContainerNode _additionalRewardItem0itemStatesextraRewardIconInReward;
        /// <summary>
        /// Timer day-count variants for the plural categories zero, one, two, few, many and other,
        /// found under the timer texts container.
        /// </summary>
        public BitmapTextNode _plural_day_zero;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_other;

        /// <summary>
        /// Binds every scene node by id, then calls the base implementation last, so the base class
        /// sees the derived fields already set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Only the two top-level nodes are looked up on the scene object itself; every later
            // lookup searches inside a node found earlier, so the order of these lines is what
            // keeps each parent bound before its children.
            _challengeContent = _sceneObject.FindById<ControlNode>("challengeContent");
            _confetyRT = _sceneObject.FindById<RenderTargetNode>("confetyRT");
            // Lookups are scoped to a parent node, which is how ids that repeat, such as "texts"
            // and "itemStates", resolve to different nodes.
            _itemBgHolder = _challengeContent.FindById<ControlNode>("itemBgHolder");
            _contentAnimStates = _challengeContent.FindById<ControlNode>("contentAnimStates");
            _centralBtn = _challengeContent.FindById<ButtonNode>("centralBtn");
            _timerAnimStates = _challengeContent.FindById<ControlNode>("timerAnimStates");
            _headerStates = _challengeContent.FindById<ControlNode>("headerStates");
            _backBtn = _challengeContent.FindById<ButtonNode>("backBtn");
            _closeBtn = _challengeContent.FindById<ButtonNode>("closeBtn");
            _midRewardTooltip = _challengeContent.FindById<ControlNode>("midRewardTooltip");
            // The confetti animation lives under the render target node rather than under the
            // challenge content.
            _confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
            _descriptionTxtLineOne = _contentAnimStates.FindById<BitmapTextNode>("descriptionTxtLineOne");
            _descriptionTxtLineTwo = _contentAnimStates.FindById<BitmapTextNode>("descriptionTxtLineTwo");
            _descriptionTxtLineThree = _contentAnimStates.FindById<BitmapTextNode>("descriptionTxtLineThree");
            _progBgStates = _contentAnimStates.FindById<ControlNode>("progBgStates");
            _progressBar = _contentAnimStates.FindById<ProgressBarNode>("ProgressBar");
            _progressTextStatus = _contentAnimStates.FindById<ControlNode>("progressTextStatus");
            _infoBtnContainer = _contentAnimStates.FindById<ContainerNode>("infoBtnContainer");
            _mainRewardContainer = _contentAnimStates.FindById<ContainerNode>("mainRewardContainer");
            _challengeIconContainer = _contentAnimStates.FindById<ContainerNode>("challengeIconContainer");
            _tooltip = _contentAnimStates.FindById<ControlNode>("tooltip");
            _additionalRewardItem5 = _contentAnimStates.FindById<BoundsLayoutElementNode>("additionalRewardItem5");
            _additionalRewardItem4 = _contentAnimStates.FindById<BoundsLayoutElementNode>("additionalRewardItem4");
            _additionalRewardItem3 = _contentAnimStates.FindById<BoundsLayoutElementNode>("additionalRewardItem3");
            _additionalRewardItem2 = _contentAnimStates.FindById<BoundsLayoutElementNode>("additionalRewardItem2");
            _additionalRewardItem1 = _contentAnimStates.FindById<BoundsLayoutElementNode>("additionalRewardItem1");
            _additionalRewardItem0 = _contentAnimStates.FindById<BoundsLayoutElementNode>("additionalRewardItem0");
            _extraRewardHolder = _contentAnimStates.FindById<ContainerNode>("extraRewardHolder");
            _effortTxt = _contentAnimStates.FindById<BitmapTextNode>("effortTxt");
            _coinsRewardTxt = _contentAnimStates.FindById<BitmapTextNode>("coinsRewardTxt");
            _yourRewardTxt_ = _contentAnimStates.FindById<ContainerNode>("yourRewardTxt_");
            // The central button's text nodes are searched inside the button itself, so its label
            // can only be reached through _nameBtn and _texts.
            _nameBtn = _centralBtn.FindById<BitmapTextNode>("nameBtn");
            _texts = _centralBtn.FindById<ContainerNode>("texts");
            _timerStates = _timerAnimStates.FindById<ControlNode>("timerStates");
            _headerTxt = _headerStates.FindById<BitmapTextNode>("headerTxt");
            _clanIconHolder = _headerStates.FindById<ContainerNode>("clanIconHolder");
            _midPrizeAmount_ = _midRewardTooltip.FindById<BoundsLayoutElementNode>("midPrizeAmount_");
            _extraRewardIconInTooltip = _midRewardTooltip.FindById<ContainerNode>("extraRewardIconInTooltip");
            _progLineStates = _progressBar.FindById<ControlNode>("progLineStates");
            _progressCompleteTxt = _progressTextStatus.FindById<ContainerNode>("progressCompleteTxt");
            _infoBtn = _infoBtnContainer.FindById<ButtonNode>("infoBtn");
            _mainRewardHolder = _mainRewardContainer.FindById<ContainerNode>("mainRewardHolder");
            _logoAnim = _mainRewardContainer.FindById<ControlNode>("logoAnim");
            _challengeIconHolder = _challengeIconContainer.FindById<ContainerNode>("challengeIconHolder");
            _challengeNameLineOne = _challengeIconContainer.FindById<LayeredBitmap2TextNode>("challengeNameLineOne");
            _challengeNameLineTwo = _challengeIconContainer.FindById<LayeredBitmap2TextNode>("challengeNameLineTwo");
            _challengeRewardTxt = _tooltip.FindById<BitmapTextNode>("ChallengeRewardTxt");
            _yourRewardTxt = _yourRewardTxt_.FindById<BitmapTextNode>("yourRewardTxt");
            _nameBtn_Collect = _texts.FindById<BitmapTextNode>("nameBtn_Collect");
            _timerTxt_ = _timerStates.FindById<ContainerNode>("timerTxt_");
            _midPrizeAmount = _midPrizeAmount_.FindById<BitmapTextNode>("midPrizeAmount");
            // The same id "itemStates" is searched in each of the six reward items in turn, so
            // each field gets that item's own state machine.
            _additionalRewardItem5itemStates = _additionalRewardItem5.FindById<ControlNode>("itemStates");
            _additionalRewardItem4itemStates = _additionalRewardItem4.FindById<ControlNode>("itemStates");
            _additionalRewardItem3itemStates = _additionalRewardItem3.FindById<ControlNode>("itemStates");
            _additionalRewardItem2itemStates = _additionalRewardItem2.FindById<ControlNode>("itemStates");
            _additionalRewardItem1itemStates = _additionalRewardItem1.FindById<ControlNode>("itemStates");
            _additionalRewardItem0itemStates = _additionalRewardItem0.FindById<ControlNode>("itemStates");
            // "texts" is looked up under three different parents, giving the your-reward, mid
            // prize amount and timer text containers.
            _yourRewardTxt_texts = _yourRewardTxt_.FindById<ContainerNode>("texts");
            _midPrizeAmount_texts = _midPrizeAmount_.FindById<ContainerNode>("texts");
            _progressActiveStatusTxt = _progressCompleteTxt.FindById<BitmapTextNode>("progressActiveStatusTxt");
            _progressExpiredStatusTxt = _progressCompleteTxt.FindById<BitmapTextNode>("progressExpiredStatusTxt");
            _txtChallengeCompleted = _progressCompleteTxt.FindById<BitmapTextNode>("txtChallengeCompleted");
            _yourRewardTxt_wereAdded = _yourRewardTxt_texts.FindById<BitmapTextNode>("yourRewardTxt_wereAdded");
            _yourRewardTxt_yourReward = _yourRewardTxt_texts.FindById<BitmapTextNode>("yourRewardTxt_yourReward");
            _timerTxt_texts = _timerTxt_.FindById<ContainerNode>("texts");
            _timerTxt = _timerTxt_.FindById<BitmapTextNode>("timerTxt");
            _txtTimesUp = _timerTxt_.FindById<BitmapTextNode>("txtTimesUp");
            _txtWeDidIt = _timerTxt_.FindById<BitmapTextNode>("txtWeDidIt");
            // These lookups depend on _midPrizeAmount_texts, found just above from
            // _midPrizeAmount_, which was itself found under _midRewardTooltip.
            _midPrizeAmount_daysCollected_one = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_daysCollected_one");
            _midPrizeAmount_daysCollected_other = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_daysCollected_other");
            _midPrizeAmount_daysCollected_many = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_daysCollected_many");
            _midPrizeAmount_daysCollected_few = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_daysCollected_few");
            _midPrizeAmount_daysCollected_two = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_daysCollected_two");
            _midPrizeAmount_daysCollected_zero = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_daysCollected_zero");
            _midPrizeAmount_hrCollected = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_hrCollected");
            _midPrizeAmount_packCollected = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_packCollected");
            _midPrizeAmount_packTitle = _midPrizeAmount_texts.FindById<BitmapTextNode>("midPrizeAmount_packTitle");
            _additionalRewardItem5itemStatesextraRewardIconInReward = _additionalRewardItem5itemStates.FindById<ContainerNode>("extraRewardIconInReward");
            _additionalRewardItem4itemStatesextraRewardIconInReward = _additionalRewardItem4itemStates.FindById<ContainerNode>("extraRewardIconInReward");
            _additionalRewardItem3itemStatesextraRewardIconInReward = _additionalRewardItem3itemStates.FindById<ContainerNode>("extraRewardIconInReward");
            _additionalRewardItem2itemStatesextraRewardIconInReward = _additionalRewardItem2itemStates.FindById<ContainerNode>("extraRewardIconInReward");
            _additionalRewardItem1itemStatesextraRewardIconInReward = _additionalRewardItem1itemStates.FindById<ContainerNode>("extraRewardIconInReward");
            _additionalRewardItem0itemStatesextraRewardIconInReward = _additionalRewardItem0itemStates.FindById<ContainerNode>("extraRewardIconInReward");
            // The plural day nodes depend on _timerTxt_texts, found a few lines earlier under
            // _timerTxt_, which sits under the timer state node.
            _plural_day_zero = _timerTxt_texts.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _timerTxt_texts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _timerTxt_texts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _timerTxt_texts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _timerTxt_texts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _timerTxt_texts.FindById<BitmapTextNode>("plural_day_other");
            // Called after all assignments so that anything the base class does here runs with the
            // fields already bound.
            base.InitializeComponents();
        }

        /// <summary>
        /// The text properties read the text currently shown by each scene node through
        /// GetVisualText, so callers can take wording authored in the scene, such as button labels
        /// or plural forms, instead of hard-coding it.
        /// </summary>
        public string YourRewardTxtWereAddedText => _yourRewardTxt_wereAdded.GetVisualText();
        public string YourRewardTxtYourRewardText => _yourRewardTxt_yourReward.GetVisualText();
        public string NameBtnCollectText => _nameBtn_Collect.GetVisualText();
        /// <summary>
        /// Timer day wording for each plural category, read from the plural_day text nodes.
        /// </summary>
        public string PluralDayZeroText => _plural_day_zero.GetVisualText();
        public string PluralDayOneText => _plural_day_one.GetVisualText();
        public string PluralDayTwoText => _plural_day_two.GetVisualText();
        public string PluralDayFewText => _plural_day_few.GetVisualText();
        public string PluralDayManyText => _plural_day_many.GetVisualText();
        public string PluralDayOtherText => _plural_day_other.GetVisualText();
        /// <summary>
        /// Mid prize amount wording, one property per plural category, plus the hour, pack and pack
        /// title variants, read from the mid prize amount text nodes.
        /// </summary>
        public string MidPrizeAmountDaysCollectedOneText => _midPrizeAmount_daysCollected_one.GetVisualText();
        public string MidPrizeAmountDaysCollectedOtherText => _midPrizeAmount_daysCollected_other.GetVisualText();
        public string MidPrizeAmountDaysCollectedManyText => _midPrizeAmount_daysCollected_many.GetVisualText();
        public string MidPrizeAmountDaysCollectedFewText => _midPrizeAmount_daysCollected_few.GetVisualText();
        public string MidPrizeAmountDaysCollectedTwoText => _midPrizeAmount_daysCollected_two.GetVisualText();
        public string MidPrizeAmountDaysCollectedZeroText => _midPrizeAmount_daysCollected_zero.GetVisualText();
        public string MidPrizeAmountHrCollectedText => _midPrizeAmount_hrCollected.GetVisualText();
        public string MidPrizeAmountPackCollectedText => _midPrizeAmount_packCollected.GetVisualText();
        public string MidPrizeAmountPackTitleText => _midPrizeAmount_packTitle.GetVisualText();
    }
}
