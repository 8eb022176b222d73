/*
 * Drives the header of an album set screen. SetData loads the logo URL into two web image nodes,
 * posts one header state machine event chosen from the set's kind (clan, branded, shinable or
 * regular) and from whether it is finished, and then writes the progress bar and its text. Most
 * public methods just post a named event to a scene node's state machine. For a locked shinable
 * set in progress, a tooltip button shows a plural-resolved count of sets still needed; each click
 * adds a touch hook and starts a ClosingDelay wait, and the tooltip hides when the hook is
 * cancelled, either by that wait or by other means. The reward methods fill the coin and clan
 * texts and create at most one extra-prize image, which is then reused. AlbumSetHeaderViewData
 * carries the values that SetData reads.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Network;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.HeaderView
{
    /// <summary>
    /// Scene-backed header control that acts as the header view, the shinable header view and the
    /// rewards view; its public node fields are filled by InitializeComponents.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Album/Set/sceneSCAlbumSetHeader@.object")]
    public class AlbumSetHeaderView : UIControlV3, IAlbumSetHeaderView,
        IAlbumSetHeaderShinableView, IAlbumSetRewardsView
    {
        private readonly WebImageLoader _webImageLoader;
        private readonly WebImageNode _logoImage;
        private readonly WebImageNode _logoImageUpdate;
        /// <summary>
        /// Supplies the wait used to auto-close the lock tooltip in AwaitClosingDelay.
        /// </summary>
        private readonly IDelayWrapper _delayWrapper;
        /// <summary>
        /// Picks the plural form of the lock tooltip text in UpdateTooltipData.
        /// </summary>
        private readonly IPluralTextResolver _textResolver;

        #region Nodes

        /// <summary>
        /// Root header node; the SetHeader_* methods post their set-kind events to its state
        /// machine.
        /// </summary>
        public ControlNode _setHeader;
        /// <summary>
        /// Button covering the header; its clicks are forwarded as HeaderClicked.
        /// </summary>
        public ButtonNode _emptyBtn;
        public ControlNode _headerAmount;
        public ControlNode _headerIcon;
        public ContainerNode _headerClansAndCoins;
        //Shinable
        public ControlNode _headerShinyAmount;
        public ControlNode _staticLock;
        public ContainerNode _boundsShinyPrize;
        public ControlNode _lockTooltip;
        public ButtonNode _btnTooltip;

        public RenderTargetNode _amount;
        public ContainerNode _logoContainer;
        public ProgressBarNode _progressBar;
        public ContainerNode _logoContainerUpdate;
        public TextLayoutElementNode _coinsAmount;
        public TextLayoutElementNode _clansAmount;
        public RenderTargetNode _amountShiny;
        //Shinable
        public ContainerNode _texts;
        public MultilineBitmapTextNode _tooltipTxt1;
        public MultilineBitmapTextNode _tooltipTxt;

        public ControlNode _regularRewardType;
        public BitmapTextNode _progressTxt;
        public ControlNode _rewardType;
        /// <summary>
        /// One text node per plural category; their art text is read by the PluralSet*Text
        /// properties and, through _texts, by the plural resolver.
        /// </summary>
        public MultilineBitmapTextNode _plural_set_zero;
        public MultilineBitmapTextNode _plural_set_one;
        public MultilineBitmapTextNode _plural_set_two;
        public MultilineBitmapTextNode _plural_set_few;
        public MultilineBitmapTextNode _plural_set_many;
        public MultilineBitmapTextNode _plural_set_other;

        public BitmapTextNode _coinsAmountAmountTxt;
        public BitmapTextNode _clansAmountAmountTxt;
        public BitmapTextNode _amountTxt;
        public BitmapTextNode _amountTxtAddReward;
        //Shinable
        public BitmapTextNode _shinyAmountTxt;
        public BitmapTextNode _shinyAmountTxtAddReward;

        public ContainerNode _regularRewardTypeBrandedLogoHolder;
        public ContainerNode _rewardTypeBrandedLogoHolder;

        #endregion

        /// <summary>
        /// Created on the first AddExtraPrize and reused afterwards, so the branded holder gets
        /// only one image child.
        /// </summary>
        private WebImageNode _extraRewardImage;

        /// <summary>
        /// Starts with an empty handler, so raising the event without subscribers does not throw.
        /// </summary>
        public event Action HeaderClicked = () => { };

        /// <summary>
        /// The node fields used here (_logoContainer, _logoContainerUpdate, _emptyBtn) must already
        /// be set by InitializeComponents when this body runs, or these calls dereference null.
        /// </summary>
        public AlbumSetHeaderView(ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader,
            ITouchHookBuilder touchHookBuilder,
            IDelayWrapper delayWrapper,
            IPluralTextResolver textResolver) : base(rootNode, contentManager)
        {
            _webImageLoader = webImageLoader;
            _logoImage = AddLogoInternal(_logoContainer);
            _logoImageUpdate = AddLogoInternal(_logoContainerUpdate);
            _touchHookBuilder = touchHookBuilder;
            _delayWrapper = delayWrapper;
            _textResolver = textResolver;

            // The lambda reads HeaderClicked at click time, so handlers added after construction
            // still receive the click.
            _emptyBtn.Clicked += () => HeaderClicked();
        }

        /// <summary>
        /// Creates a web image that loads through the shared loader and attaches it under the given
        /// container.
        /// </summary>
        private WebImageNode AddLogoInternal(ContainerNode container)
        {
            var image = new WebImageNode(Game, _webImageLoader) { SuppressEarlyClean = true };
            container.AddChild(image);
            return image;
        }

        #region IDisposable / IControlView / UIControl

        /// <summary>
        /// Only the managed path tears down the tooltip (cancelling the pending close,
        /// unsubscribing the button, removing the touch hook) and detaches the view before the base
        /// dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeInitializeTooltip();
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        public void SetData(AlbumSetHeaderViewData data)
        {
            // The logo is set first; SetSetStatus then posts the state event and writes the
            // progress.
            SetLogoImage(data);
            SetSetStatus(data);
        }

        public void AnimateSetTransition()
        {
            HeaderIcon_StartAnim();
        }

        public void SetActive(bool active)
        {
            // An inactive header is hidden, not disposed, so it can be shown again later.
            Hidden = !active;
        }

        public ContainerNode GetShinableHeaderNode()
        {
            // Exposes the shiny prize bounds node, which is found under the header in
            // InitializeComponents.
            return _boundsShinyPrize;
        }

        #endregion

        private void SetLogoImage(AlbumSetHeaderViewData data)
        {
            // Both logo nodes receive the same URL.
            _logoImageUpdate.Url = data.LogoUrl;
            _logoImage.Url = data.LogoUrl;
        }

        /// <summary>
        /// A set counts as completed if either its regular part or its shiny part is finished; for
        /// example, IsFinished=false with IsShinyFinished=true still goes to SetCompleted. Progress
        /// is written in both branches.
        /// </summary>
        private void SetSetStatus(AlbumSetHeaderViewData data)
        {
            if (data.IsFinished || data.IsShinyFinished)
            {
                SetCompleted(data);
            }
            else
            {
                SetInProgress(data);
            }

            SetProgress(data);
        }

        /// <summary>
        /// Kinds are checked in a fixed priority of clan, branded, shinable, then regular, so a set
        /// flagged both clan and branded gets the clan state. For shinable sets both parts finished
        /// maps to AllCompleted, the shiny part alone to ShinyCompleted, and otherwise
        /// RegularCompleted; the completed path never sets up the tooltip.
        /// </summary>
        private void SetCompleted(AlbumSetHeaderViewData data)
        {
            if (data.IsClan)
            {
                SetHeader_ClansCompleted();
            }
            else if (data.IsBranded)
            {
                SetHeader_BrandedCompleted();
            }
            else if (data.IsShinable)
            {
                if (data.IsFinished && data.IsShinyFinished)
                {
                    SetShinableAllCompletedHeaderState();
                }
                else if (data.IsShinyFinished)
                {
                    SetShinableShinyCompletedHeaderState();
                }
                else
                {
                    SetShinableRegularCompletedHeaderState();
                }

                SetShinableLockState(data.IsShinableLocked);
            }
            else
            {
                SetHeader_RegularCompleted();
            }
        }

        /// <summary>
        /// Uses the same kind priority as SetCompleted. Only the shinable branch touches the
        /// tooltip: a locked set gets the text, the click handler and a touch hook, while an
        /// unlocked one has the handler and the hook removed.
        /// </summary>
        private void SetInProgress(AlbumSetHeaderViewData data)
        {
            if (data.IsClan)
            {
                SetHeader_ClansActive();
            }
            else if (data.IsBranded)
            {
                SetHeader_BrandedActive();
            }
            else if (data.IsShinable)
            {
                SetShinableAllOpenHeaderState();

                SetShinableLockState(data.IsShinableLocked);

                InitializeTooltip(data.IsShinableLocked, data.SetsCountToUnlock);
            }
            else
            {
                SetHeader_RegularActive();
            }
        }

        /// <summary>
        /// Active shows the static lock state; default clears it.
        /// </summary>
        private void SetShinableLockState(bool isLocked)
        {
            if (isLocked)
            {
                SetShinableStaticLockStateActive();
            }
            else
            {
                SetShinableStaticLockStateDefault();
            }
        }

        /// <summary>
        /// Both values are taken from the data as they are, with no clamping or formatting here.
        /// </summary>
        private void SetProgress(AlbumSetHeaderViewData data)
        {
            _progressBar.Numeric.Value = data.Progress;
            _progressTxt.TextLineRenderer.Text = data.ProgressText;
        }


        //-------------------------------------------------------------------------------

        public void SetHeader_RegularActive()
        {
            // Each SetHeader_* method posts one event name to the header's state machine; the
            // string is the event the scene receives.
            _setHeader.PostStateMachineEvent("RegularActive");
        }

        public void SetHeader_RegularCompleted()
        {
            _setHeader.PostStateMachineEvent("RegularCompleted");
        }

        public void SetHeader_BrandedActive()
        {
            _setHeader.PostStateMachineEvent("BrandedActive");
        }

        public void SetHeader_BrandedCompleted()
        {
            _setHeader.PostStateMachineEvent("BrandedCompleted");
        }

        public void SetHeader_ClansActive()
        {
            _setHeader.PostStateMachineEvent("ClansActive");
        }

        public void SetHeader_ClansCompleted()
        {
            _setHeader.PostStateMachineEvent("ClansCompleted");
        }

        public void SetHeader_Shanable()
        {
            // Posts "Shanable" exactly as written; SetShinableAllOpenHeaderState uses it for
            // shinable sets that are in progress.
            _setHeader.PostStateMachineEvent("Shanable");
        }

        public void SetHeader_ShinableOrdinaryCompleted()
        {
            _setHeader.PostStateMachineEvent("ShinableOrdinaryCompleted");
        }

        public void SetHeader_ShinableShinyCompleted()
        {
            _setHeader.PostStateMachineEvent("ShinableShinyCompleted");
        }

        public void SetHeader_ShinableAllCompleted()
        {
            _setHeader.PostStateMachineEvent("ShinableAllCompleted");
        }

        //-------------------------------------------------------------------------------


        public void HeaderAmount_Default()
        {
            // The methods from here on post events to sub-nodes found in InitializeComponents,
            // using lowercase event names.
            _headerAmount.PostStateMachineEvent("default");
        }

        public void HeaderAmount_StartAnim()
        {
            _headerAmount.PostStateMachineEvent("startAnim");
        }

        public void RegularRewardType_Default()
        {
            _regularRewardType.PostStateMachineEvent("default");
        }

        public void RegularRewardType_AdditionalReward()
        {
            _regularRewardType.PostStateMachineEvent("additionalReward");
        }

        public void HeaderIcon_Default()
        {
            _headerIcon.PostStateMachineEvent("default");
        }

        public void HeaderIcon_StartAnim()
        {
            // AnimateSetTransition calls this to play the icon animation when the set changes.
            _headerIcon.PostStateMachineEvent("startAnim");
        }

        public void HeaderShinyAmount_Default()
        {
            _headerShinyAmount.PostStateMachineEvent("default");
        }

        public void HeaderShinyAmount_StartAnim()
        {
            _headerShinyAmount.PostStateMachineEvent("startAnim");
        }

        public void RewardType_Default()
        {
            _rewardType.PostStateMachineEvent("default");
        }

        public void RewardType_AdditionalReward()
        {
            _rewardType.PostStateMachineEvent("additionalReward");
        }

        public void StaticLock_Default()
        {
            _staticLock.PostStateMachineEvent("default");
        }

        public void StaticLock_Active()
        {
            // SetShinableStaticLockStateActive reaches this when the data marks a shinable set as
            // locked.
            _staticLock.PostStateMachineEvent("active");
        }

        public void LockTooltip_Default()
        {
            _lockTooltip.PostStateMachineEvent("default");
        }

        public void LockTooltip_ShowTooltip()
        {
            // Shown by OnTooltipShown; LockTooltip_Default, called from OnTouchHookCancelled,
            // hides it again.
            _lockTooltip.PostStateMachineEvent("showTooltip");
        }

        public void BtnTooltip_Up()
        {
            _btnTooltip.PostStateMachineEvent("up");
        }

        public void EmptyBtn_Up()
        {
            _emptyBtn.PostStateMachineEvent("up");
        }

        public void EmptyBtn_Dis()
        {
            _emptyBtn.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// Nodes are looked up from top to bottom, and each search starts at a parent found by an
        /// earlier line, so the order matters; for example, _progressTxt needs _progressBar, which
        /// needs _headerIcon. The two "AmountTxt" ids, and likewise the two "BrandedLogoHolder"
        /// ids, resolve to different nodes because each search starts under a different parent.
        /// </summary>
        protected override void InitializeComponents()
        {
            _setHeader = _sceneObject.FindById<ControlNode>("SetHeader");
            _emptyBtn = _sceneObject.FindById<ButtonNode>("EmptyBtn");

            _headerAmount = _setHeader.FindById<ControlNode>("headerAmount");
            _headerIcon = _setHeader.FindById<ControlNode>("headerIcon");
            _headerClansAndCoins = _setHeader.FindById<ContainerNode>("headerClansAndCoins");
            _headerShinyAmount = _setHeader.FindById<ControlNode>("headerShinyAmount");
            _staticLock = _setHeader.FindById<ControlNode>("staticLock");
            _boundsShinyPrize = _setHeader.FindById<ContainerNode>("boundsShinyPrize");
            _lockTooltip = _setHeader.FindById<ControlNode>("lockTooltip");
            _btnTooltip = _setHeader.FindById<ButtonNode>("btnTooltip");

            _amount = _headerAmount.FindById<RenderTargetNode>("Amount");
            _logoContainer = _headerIcon.FindById<ContainerNode>("LogoContainer");
            _progressBar = _headerIcon.FindById<ProgressBarNode>("progressBar");
            _logoContainerUpdate = _headerIcon.FindById<ContainerNode>("LogoContainerUpdate");
            _coinsAmount = _headerClansAndCoins.FindById<TextLayoutElementNode>("coinsAmount");
            _clansAmount = _headerClansAndCoins.FindById<TextLayoutElementNode>("clansAmount");
            _amountShiny = _headerShinyAmount.FindById<RenderTargetNode>("AmountShiny");
            _texts = _lockTooltip.FindById<ContainerNode>("texts");
            _tooltipTxt1 = _lockTooltip.FindById<MultilineBitmapTextNode>("tooltipTxt1");
            _tooltipTxt = _lockTooltip.FindById<MultilineBitmapTextNode>("tooltipTxt");

            _regularRewardType = _amount.FindById<ControlNode>("regularRewardType");
            _progressTxt = _progressBar.FindById<BitmapTextNode>("progressTxt");
            _rewardType = _amountShiny.FindById<ControlNode>("rewardType");
            _plural_set_zero = _texts.FindById<MultilineBitmapTextNode>("plural_set_zero");
            _plural_set_one = _texts.FindById<MultilineBitmapTextNode>("plural_set_one");
            _plural_set_two = _texts.FindById<MultilineBitmapTextNode>("plural_set_two");
            _plural_set_few = _texts.FindById<MultilineBitmapTextNode>("plural_set_few");
            _plural_set_many = _texts.FindById<MultilineBitmapTextNode>("plural_set_many");
            _plural_set_other = _texts.FindById<MultilineBitmapTextNode>("plural_set_other");

            _coinsAmountAmountTxt = _coinsAmount.FindById<BitmapTextNode>("AmountTxt");
            _clansAmountAmountTxt = _clansAmount.FindById<BitmapTextNode>("AmountTxt");
            _amountTxt = _regularRewardType.FindById<BitmapTextNode>("AmountTxt");
            _amountTxtAddReward = _regularRewardType.FindById<BitmapTextNode>("AmountTxtAddReward");
            _shinyAmountTxt = _rewardType.FindById<BitmapTextNode>("shinyAmountTxt");
            _shinyAmountTxtAddReward = _rewardType.FindById<BitmapTextNode>("shinyAmountTxtAddReward");

            _regularRewardTypeBrandedLogoHolder = _regularRewardType.FindById<ContainerNode>("BrandedLogoHolder");
            _rewardTypeBrandedLogoHolder = _rewardType.FindById<ContainerNode>("BrandedLogoHolder");

            base.InitializeComponents();
        }

        #region IAlbumSetShinableView

        /// <summary>
        /// Each property returns the art's text for one plural category, read on every access.
        /// </summary>
        public string PluralSetZeroText { get { return _plural_set_zero.GetVisualText(); } }
        public string PluralSetOneText { get { return _plural_set_one.GetVisualText(); } }
        public string PluralSetTwoText { get { return _plural_set_two.GetVisualText(); } }
        public string PluralSetFewText { get { return _plural_set_few.GetVisualText(); } }
        public string PluralSetManyText { get { return _plural_set_many.GetVisualText(); } }
        public string PluralSetOtherText { get { return _plural_set_other.GetVisualText(); } }

        public void SetShinableRegularCompletedHeaderState()
        {
            SetHeader_ShinableOrdinaryCompleted();
        }

        public void SetShinableShinyCompletedHeaderState()
        {
            SetHeader_ShinableShinyCompleted();
        }

        public void SetShinableAllCompletedHeaderState()
        {
            SetHeader_ShinableAllCompleted();
        }

        public void SetShinableAllOpenHeaderState()
        {
            SetHeader_Shanable();
        }

        public void SetShinableStaticLockStateActive()
        {
            StaticLock_Active();
        }

        public void SetShinableStaticLockStateDefault()
        {
            StaticLock_Default();
        }

        /// <summary>
        /// The regular amount goes to the regular reward text. The shiny amount is written to both
        /// shiny texts, so it is shown whichever rewardType state is active.
        /// </summary>
        public void SetShinableHeaderCoins(string shinyCoinsAmount, string regularCoinsAmount)
        {
            _amountTxt.TextRenderer.Text = regularCoinsAmount;

            _shinyAmountTxt.TextRenderer.Text = shinyCoinsAmount;
            _shinyAmountTxtAddReward.TextRenderer.Text = shinyCoinsAmount;
        }

        #endregion

        #region IAlbumSetRewardsView

        /// <summary>
        /// Switches rewardType to additionalReward and loads the URL into the single extra-prize
        /// image, creating that image under the branded holder on the first call.
        /// </summary>
        public void AddExtraPrize(string url)
        {
            RewardType_AdditionalReward();
            _extraRewardImage = AddExtraRewardInternal(_rewardTypeBrandedLogoHolder);
            _extraRewardImage.Url = url;
        }

        public void RemoveExtraPrize()
        {
            // Only resets the state; the image node and its URL stay in place and are reused by
            // the next AddExtraPrize.
            RewardType_Default();
        }

        private WebImageNode AddExtraRewardInternal(ContainerNode container)
        {
            // Reuses the stored image when there is one and only adds a child for a newly created
            // node. The caller stores the result, so later calls skip AddChild, and the container
            // argument matters only on the first call.
            var image = _extraRewardImage ?? new WebImageNode(Game, _webImageLoader) {SuppressEarlyClean = true};

            if (ReferenceEquals(_extraRewardImage, null))
            {
                container.AddChild(image);
            }

            return image;
        }

        public void SetCoinsReward(string value)
        {
            // Writes to the same _amountTxt node that SetShinableHeaderCoins uses for the regular
            // amount.
            _amountTxt.TextLineRenderer.Text = value;
        }

        public void SetClanRewards(string coins, string clanPoints)
        {
            _coinsAmountAmountTxt.TextLineRenderer.Text = coins;
            _clansAmountAmountTxt.TextLineRenderer.Text = clanPoints;
        }

        #endregion


        /// <summary>
        /// Declared async void because it is a Clicked handler. Each click gets a new token source.
        /// If the previous one is still live, it is cancelled and the hook is removed, so the older
        /// wait cannot cancel the new hook. The hook is then added for _btnTooltip with Token
        /// exclusivity, Canceled is subscribed, the tooltip is shown and the closing wait starts.
        /// </summary>
        private async void OnTooltipShown()
        {
            var cts = new CancellationTokenSource();

            if (!ReferenceEquals(_cancellationTokenSource, null) && !_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource.Cancel();
                _touchHook.Remove();
            }

            _cancellationTokenSource = cts;

            // _touchHook is non-null here only because InitializeTooltip built it while the set
            // was locked.
            _touchHook.Add(ExclusivityState.Token, _btnTooltip);
            _touchHook.Canceled += OnTouchHookCancelled;

            ShowLockStateTooltip();
            await AwaitClosingDelay(cts);
        }

        /// <summary>
        /// The delay itself is not cancellable; the token is checked only after it ends. For
        /// example, with clicks after 0 and 3 units of ClosingDelay: the first wait ends at 5,
        /// finds its token cancelled by the second click and does nothing, and the second wait ends
        /// at 8 and cancels the hook.
        /// </summary>
        private async Task AwaitClosingDelay(CancellationTokenSource cts)
        {
            await _delayWrapper.Delay(ClosingDelay);
            if (!cts.IsCancellationRequested)
            {
                _touchHook.Cancel();
            }
        }

        /// <summary>
        /// Called on every in-progress shinable update, so it must be safe to repeat. An unlocked
        /// set removes the hook, but the built hook object is kept for a later lock.
        /// </summary>
        public void InitializeTooltip(bool isLocked, int setsCountToUnlock)
        {
            if (isLocked)
            {
                UpdateTooltipData(setsCountToUnlock);
                // Any earlier subscription is removed first, so repeated locked updates keep a
                // single handler.
                _btnTooltip.Clicked -= OnTooltipShown;
                _btnTooltip.Clicked += OnTooltipShown;
                // Builds the hook only once; later locked updates reuse it.
                CreateTouchHook();
            }
            else
            {
                _btnTooltip.Clicked -= OnTooltipShown;
                RemoveTouchHook();
            }
        }

        /// <summary>
        /// Cancelling the live token stops a pending wait from cancelling the hook after disposal,
        /// and the hook is removed only if it was ever built.
        /// </summary>
        public void DeInitializeTooltip()
        {
            if (!ReferenceEquals(_cancellationTokenSource, null) && !_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource.Cancel();
            }

            _btnTooltip.Clicked -= OnTooltipShown;
            RemoveTouchHook();
        }

        private void UpdateTooltipData(int setsCountToUnlock)
        {
            // Builds a resolver from the plural_set_{0} texts under _texts. The form chosen for
            // the count is used as a format string, with the count in place of {0}; for example, a
            // count of 3 selects the resolver's form for 3 and puts "3" in that slot.
            var pluralResolver = _textResolver.InitFromArt(_texts, "plural_set_{0}");
            _tooltipTxt1.TextRenderer.Text = string.Format(pluralResolver.Resolve(setsCountToUnlock),
                setsCountToUnlock.ToString());
        }

        /// <summary>
        /// Whatever cancelled the hook, a token that is still live is cancelled here so its wait
        /// does nothing, and the hook is removed. The handler then unsubscribes itself, so the
        /// subscription made by each click fires once, and finally the tooltip is hidden.
        /// </summary>
        private void OnTouchHookCancelled()
        {
            if (!ReferenceEquals(_cancellationTokenSource, null) && !_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource.Cancel();
                _touchHook.Remove();
            }

            _touchHook.Canceled -= OnTouchHookCancelled;

            HideLockStateTooltip();
        }

        private void RemoveTouchHook()
        {
            // The hook exists only if a locked state was ever set, so unlocked or never-locked
            // headers skip this.
            if (!ReferenceEquals(_touchHook, null))
            {
                _touchHook.Canceled -= OnTouchHookCancelled;
                _touchHook.Remove();
            }
        }

        private void CreateTouchHook()
        {
            if (ReferenceEquals(_touchHook, null))
                _touchHook = _touchHookBuilder.Build("AlbumSetHeaderView");
        }

        public void ShowLockStateTooltip()
        {
            LockTooltip_ShowTooltip();
        }

        public void HideLockStateTooltip()
        {
            LockTooltip_Default();
        }

        private readonly ITouchHookBuilder _touchHookBuilder;

        /// <summary>
        /// Built lazily by CreateTouchHook and then kept for the life of the view; it is removed
        /// from touch handling but never cleared.
        /// </summary>
        private ITouchHook _touchHook;
        /// <summary>
        /// Token of the latest tooltip click; cancelling it stops that click's pending close.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Wait passed to the delay wrapper before the tooltip's touch hook is cancelled.
        /// </summary>
        private const int ClosingDelay = 5000;
    }

    /// <summary>
    /// Input for SetData. IsBranded and IsFinished read through to the SetState model on every
    /// access, while the other values are copied from the constructor arguments.
    /// </summary>
    public class AlbumSetHeaderViewData
    {
        public SlotoCardsV2.Album.Common.Model.SetState Model { get; private set; }
        /// <summary>
        /// Model and its Config must be non-null, since this property dereferences both.
        /// </summary>
        public bool IsBranded => Model.Config.Branded;
        public bool IsClan { get; private set; }
        public bool IsFinished => Model.Finished;

        public string LogoUrl { get; private set; }
        public string BrandedSetLogoUrl { get; }

        public float Progress { get; private set; }
        public string ProgressText { get; private set; }

        public bool IsShinyFinished { get; private set; }
        public bool IsShinable { get; private set; }

        /// <summary>
        /// When true, the in-progress header sets up the lock tooltip using SetsCountToUnlock.
        /// </summary>
        public bool IsShinableLocked { get; private set; }
        public int SetsCountToUnlock { get; }

        public AlbumSetHeaderViewData(SlotoCardsV2.Album.Common.Model.SetState state,
            string logoUrl, string brandedSetLogoUrl,
            float progress, string progressText,
            bool isClan, bool isShinyFinished, bool isShinable, bool isShinableLocked, int setsCountToUnlock)
        {
            Model = state;
            LogoUrl = logoUrl;
            BrandedSetLogoUrl = brandedSetLogoUrl;
            Progress = progress;
            ProgressText = progressText;
            IsClan = isClan;
            IsShinyFinished = isShinyFinished;
            IsShinable = isShinable;
            IsShinableLocked = isShinableLocked;
            SetsCountToUnlock = setsCountToUnlock;
        }
    }
}
