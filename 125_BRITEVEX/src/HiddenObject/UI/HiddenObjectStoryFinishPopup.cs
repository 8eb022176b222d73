/*
 * Drives the hidden-object story completion popup. Setup fills the reward and progress texts and
 * wires the close button; named animation events from the art then drive the item counter, the
 * progress bar and the one-by-one reveal of newly found items. When every item is found, the
 * button works in two stages: first it awaits the story video, then it plays the case-closed state
 * and awaits the coin handler. Closing needs two signals, the CaseClosedFinish animation event and
 * the end of CloseCase, counted by _canClose. Visual changes are posted as named events to node
 * state machines, so the strings must match the scene.
 */
namespace BRITEVEX.HiddenObject.UI
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Events.Filters;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common;
    using SF.Common.UI;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.Localization.API.PluralText;
    using BRITEVEX.SlotoCards.API.Model;

    /// <summary>
    /// Binds the popup to its scene file; InitializeComponents fills the public node fields below
    /// from that scene.
    /// </summary>
    [SceneResource("HO/Popup/CompletePopups/sceneCompletePopups.object", ScreenConstructor.FromClass, SceneVersion.VS3_0)]
    public class HiddenObjectStoryFinishPopup : PopupV3<Unit>
    {
        /// <summary>
        /// Maps each card type to the state event that styles the card. Wild shares the Golden look
        /// and Empty shares the Standart look, and SetupReward falls back to Standart for any type
        /// not listed.
        /// </summary>
        private readonly Dictionary<SlotoCardType, Action> _cardTypeNames;
        private readonly ImageStreamNode                   _customRewardImage;
        private readonly ImageStreamNode                   _lucyImageStreamNode;
        private readonly IPluralTextResolver               _cardsTextResolver;

        /// <summary>
        /// Coin amount saved by SetupReward and passed to OnCoinsRecieve when the case is closed.
        /// </summary>
        private double _coinsReward;
        /// <summary>
        /// Set by the first TryClose call, so the second call closes the popup.
        /// </summary>
        private bool   _canClose;

        /// <summary>
        /// The {0} slot lines up with the suffixes of the cards_plural_* node ids under the texts
        /// container.
        /// </summary>
        private const string CardsPluralTemplate = "cards_plural_{0}";

        public ControlNode              _popups;
        public ControlNode              _coinsBounds;
        public BitmapTextNode           _coins;
        public RenderTargetNode         _titleItemsRt;
        public RenderTargetNode         _titleRt;
        public ControlNode              _slotoCardIndication;
        public ProgressBarNode          _progressBar;
        public BitmapTextNode           _colectedItemsValue;
        public ControlNode              _allItemsCollectProgressAnimation;
        public ControlNode              _lucy;
        public ControlNode              _newIndication;
        public ContainerNode            _caseClosedEvent;
        public ContainerNode            _itemFound;
        public BitmapTextNode           _itemsValue;
        public BitmapTextNode           _incredible;
        public ContainerNode            _slotoCardStars;
        public ContainerNode            _customImage;
        public ContainerNode            _collectProgressAnimationFinishEvent;
        public ContainerNode            _lucysPlaceholder;
        public ContainerNode            _newIndicationEvent;
        public ButtonNode               _closeBtn;
        public ContainerNode            _amountCon;
        public ControlNode              _cardType;
        public ControlNode              _buttonText;
        public ContainerNode            _texts;
        public BitmapTextNode           _slotoCardsAmount;
        public ControlNode              _starsCon;
        public BitmapTextNode           _slotoCardsValue;
        public BitmapTextNode           _cards_plural_zero;
        public BitmapTextNode           _cards_plural_one;
        public BitmapTextNode           _cards_plural_two;
        public BitmapTextNode           _cards_plural_few;
        public BitmapTextNode           _cards_plural_many;
        public BitmapTextNode           _cards_plural_other;

        public HiddenObjectStoryFinishPopup(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IPluralTextResolver textResolver) : base(rootNode, contentManager)
        {
            _cardTypeNames = new Dictionary<SlotoCardType, Action>
            {
                {SlotoCardType.Standart, CardType_Standart},
                {SlotoCardType.Ace,      CardType_Ace},
                {SlotoCardType.Golden,   CardType_Golden},
                {SlotoCardType.Wild,     CardType_Golden},
                {SlotoCardType.Empty,    CardType_Standart},
            };

            // The node fields used in this body must already be set by InitializeComponents, or
            // AddChild and the filter setup would hit null. The image nodes go under their
            // placeholders so that streams set later show in place.
            _customRewardImage = new ImageStreamNode(Game);
            _customImage.AddChild(_customRewardImage);

            _lucyImageStreamNode = new ImageStreamNode(Game);
            _lucysPlaceholder.AddChild(_lucyImageStreamNode);

            // The case-closed animation's finish event is one of the two TryClose calls needed to
            // close.
            _caseClosedEvent.EventFilters.Add(new EventFilterByEventName("CaseClosedFinish", TryClose));

            // Builds the card-count resolver from the plural text nodes under _texts.
            _cardsTextResolver = textResolver.InitFromArt(_texts, CardsPluralTemplate);
        }

        /// <summary>
        /// CloseCase awaits this with the coin bounds node and the saved reward, so coin effects
        /// end before its TryClose call.
        /// </summary>
        public event Func<ContainerNode, double, Task> OnCoinsRecieve;
        /// <summary>
        /// ShowVideo awaits this while the close button is disabled.
        /// </summary>
        public event Func<Task> ShowStoryVideo;

        private void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// First click handler when all items are found; it swaps itself for CloseCase so the next
        /// click closes the case. With no ShowStoryVideo subscriber, the popup state and button
        /// text stay unchanged and the next click goes straight to CloseCase.
        /// </summary>
        private async void ShowVideo()
        {
            _closeBtn.Clicked -= ShowVideo;
            _closeBtn.Clicked += CloseCase;

            if (ShowStoryVideo != null)
            {
                // Disabled so a click during the video cannot reach CloseCase early.
                _closeBtn.Disabled = true;

                await ShowStoryVideo();

                Popups_AllItemsFound();
                ButtonText_CloseCase();

                _closeBtn.Disabled = false;
            }
        }

        /// <summary>
        /// Unhooks itself first so repeated clicks cannot run it twice. It then plays the
        /// CaseClosed state, waits for the coin handler and makes its TryClose call.
        /// </summary>
        private async void CloseCase()
        {
            _closeBtn.Clicked -= CloseCase;
            _closeBtn.Disabled = true;

            Popups_CaseClosed();

            if (OnCoinsRecieve != null)
            {
                await OnCoinsRecieve(_coinsBounds, _coinsReward);
            }

            TryClose();
            _closeBtn.Disabled = false;
        }

        /// <summary>
        /// Closes only on the second call, whichever caller comes first. For example, if
        /// CaseClosedFinish fires while coins still animate, it only sets _canClose, and the later
        /// call from CloseCase closes the popup.
        /// </summary>
        private void TryClose()
        {
            if (!_canClose)
            {
                _canClose = true;
                return;
            }

            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Each call adds a new click handler and a StartProgressAnimation filter. The counter
        /// starts at 0 of the total and moves only when the art posts StartProgressAnimation.
        /// </summary>
        public void Setup(Model.HiddenObjectStoryModel model, int newItemsCount)
        {
            var isAllItemsFound = model.ItemsFound == model.ItemsTotal;
            SetupReward(model);
            Popups_ItemsFound();

            // When all items are found, the first click goes to ShowVideo and the label reads
            // Continue; otherwise a single click closes the popup.
            if (isAllItemsFound)
            {
                _closeBtn.Clicked += ShowVideo;
                ButtonText_Continue();
            }
            else
            {
                _closeBtn.Clicked += ClosePopup;
                ButtonText_SpinToDiscoverMore();
            }

            _colectedItemsValue.TextRenderer.Text = $"0/{model.ItemsTotal}";

            // On the art's StartProgressAnimation event, the counter and bar first run to the
            // count found before this visit, then the new items are revealed, then the
            // all-collected effect plays if the story is complete. Example: with total 10, found 7
            // and new 2, the bar animates 0 to 5 over 1000 ms, then reveals 6 and 7, and the
            // effect is skipped because 7 is not 10.
            _itemFound.EventFilters.Add(new EventFilterByEventName("StartProgressAnimation", async () =>
            {
                // With nothing found there is nothing to animate, so the counter stays at 0/total.
                if (model.ItemsFound <= 0)
                {
                    return;
                }

                _colectedItemsValue.AnimateLongValue(model.ItemsFound - newItemsCount, 1000, $"{{0}}/{model.ItemsTotal}");

                await _progressBar.StartActionAsync(_progressBar.GetAnimateProgressBarValueAction(0, model.ItemsFound - newItemsCount, 1000));

                // Awaited so the all-collected effect starts only after every new item is shown.
                if (newItemsCount > 0)
                {
                    await AnimateNewIndication(model, newItemsCount);
                }

                if (model.ItemsTotal == model.ItemsFound)
                {
                    AllItemsCollectProgressAnimation_Show();
                }
            }));
        }

        /// <summary>
        /// Reveals the new items one per FinishNewIndicationAnimation event from the art; the
        /// returned task completes only after newItemsCount such events. Example: found 7 and new 2
        /// give start 6 and finish 7. The first event shows 6 and moves start to 7; the second
        /// shows 7, moves start to 8, hides the indication and completes the task.
        /// </summary>
        private Task AnimateNewIndication(Model.HiddenObjectStoryModel model, int newItemsCount)
        {
            long startAmount = model.ItemsFound - newItemsCount + 1;
            long finishAmount = model.ItemsFound;

            var animationTask = new System.Threading.Tasks.TaskCompletionSource();
            Action animationEvent = () =>
            {
                _colectedItemsValue.AnimateLongValue(startAmount, 500, $"{{0}}/{model.ItemsTotal}");
                // The bar step is not awaited; the next step waits for the next art event instead.
                _progressBar.StartActionAsync(_progressBar.GetAnimateProgressBarValueAction(startAmount - 1, startAmount, 500));

                if (++startAmount > finishAmount)
                {
                    NewIndication_Hide();
                    animationTask.SetResult();
                }
            };

            NewIndication_Show();
            _newIndicationEvent.EventFilters.Add(new EventFilterByEventName("FinishNewIndicationAnimation", animationEvent));

            return animationTask.Task;
        }

        /// <summary>
        /// Fills in the total, the coin text with group separators and a leading plus, and a bar
        /// running from 0 to the total. It then picks either the card indicator or the coins-only
        /// indicator.
        /// </summary>
        private void SetupReward(Model.HiddenObjectStoryModel model)
        {
            _itemsValue.TextRenderer.Text = $"{model.ItemsTotal}";
            _coins.TextRenderer.Text = $"+{model.Reward.CoinsReward:N0}";
            _progressBar.Numeric.SetValues(0, 0, model.ItemsTotal);

            _coinsReward = model.Reward.CoinsReward;

            if (model.Reward.SlotocardsReward > 0)
            {
                SlotoCardIndication_Show();

                _slotoCardsValue.TextRenderer.Text = $"{model.Reward.SlotocardWithMaxRarity}";
                long cardsCount = model.Reward.SlotocardsReward;
                // The resolver picks the plural text for the count, and string.Format puts the
                // count into its placeholder.
                _slotoCardsAmount.TextRenderer.Text = string.Format(_cardsTextResolver.Resolve(cardsCount), cardsCount);

                if (_cardTypeNames.ContainsKey(model.Reward.SlotocardsType))
                {
                    _cardTypeNames[model.Reward.SlotocardsType]();
                }
                else
                {
                    CardType_Standart();
                }

                // The rarity value's text is sent as a parameter event to the stars state machine.
                _starsCon.StateMachine.SendEvent(new ParamEvent<string>(model.Reward.SlotocardsRarity.ToString()));
            }
            else
            {
                SlotoCardIndication_Hide();
                SlotoCardIndication_ShowCoins();
            }
        }

        /// <summary>
        /// Empty, so the back button leaves the popup open.
        /// </summary>
        protected override void OnBackButton() { }

        /// <summary>
        /// Loads the image and switches the card indicator to its custom image state.
        /// </summary>
        public void SetCustomRewardAssetStream(Stream customRewardImageStream)
        {
            _customRewardImage.SetStream(customRewardImageStream);
            SlotoCardIndication_CustomImage();
        }

        /// <summary>
        /// Loads the stream into the image under the placeholder and posts dynamic to the _lucy
        /// node.
        /// </summary>
        public void SetLucyAssetStream(Stream lucyAssetStream)
        {
            _lucyImageStreamNode.SetStream(lucyAssetStream);
            Lucy_Dynamic();
        }

        /// <summary>
        /// Each helper below posts one named event to a node's state machine; the names must match
        /// states in the scene file.
        /// </summary>
        public void Popups_ItemsFound() => _popups.PostStateMachineEvent("ItemsFound");
        public void  Popups_AllItemsFound()   => _popups.PostStateMachineEvent("AllItemsFound");
        public void  Popups_CaseClosed()      => _popups.PostStateMachineEvent("CaseClosed");
        public void  SlotoCardIndication_Hide() => _slotoCardIndication.PostStateMachineEvent("hide");
        public void  SlotoCardIndication_Show() => _slotoCardIndication.PostStateMachineEvent("show");
        public void  SlotoCardIndication_ShowCoins() => _slotoCardIndication.PostStateMachineEvent("showCoins");
        public void  SlotoCardIndication_CustomImage() => _slotoCardIndication.PostStateMachineEvent("CustomImage");
        public void  StarsCon_1()             => _starsCon.PostStateMachineEvent("1");
        public void  StarsCon_2()             => _starsCon.PostStateMachineEvent("2");
        public void  StarsCon_3()             => _starsCon.PostStateMachineEvent("3");
        public void  StarsCon_4()             => _starsCon.PostStateMachineEvent("4");
        public void  StarsCon_5()             => _starsCon.PostStateMachineEvent("5");
        public void  CardType_Standart()      => _cardType.PostStateMachineEvent("Standart");
        public void  CardType_Ace()           => _cardType.PostStateMachineEvent("Ace");
        public void  CardType_Golden()        => _cardType.PostStateMachineEvent("Golden");
        public void  CardType_Wild()          => _cardType.PostStateMachineEvent("Wild");
        public void  AllItemsCollectProgressAnimation_Hide() => _allItemsCollectProgressAnimation.PostStateMachineEvent("hide");
        public void  AllItemsCollectProgressAnimation_Show() => _allItemsCollectProgressAnimation.PostStateMachineEvent("show");
        public void  Lucy_Default()                  => _lucy.PostStateMachineEvent("default");
        public void  Lucy_Dynamic()                  => _lucy.PostStateMachineEvent("dynamic");
        public void  NewIndication_Hide()            => _newIndication.PostStateMachineEvent("hide");
        public void  NewIndication_Show()            => _newIndication.PostStateMachineEvent("show");
        public void  CloseBtn_NoSoundHover()         => _closeBtn.PostStateMachineEvent("noSoundHover");
        public void  CloseBtn_YesSoundHover()        => _closeBtn.PostStateMachineEvent("yesSoundHover");
        public void  CloseBtn_Click()                => _closeBtn.PostStateMachineEvent("Click");
        public void  CloseBtn_Up()                   => _closeBtn.PostStateMachineEvent("up");
        public void  CloseBtn_Hover()                => _closeBtn.PostStateMachineEvent("Hover");
        public void  CloseBtn_Dis()                  => _closeBtn.PostStateMachineEvent("dis");
        public void  ButtonText_SpinToDiscoverMore() => _buttonText.PostStateMachineEvent("SpinToDiscoverMore");
        public void  ButtonText_Continue()           => _buttonText.PostStateMachineEvent("Continue");
        public void  ButtonText_CloseCase()          => _buttonText.PostStateMachineEvent("CloseCase");

        /// <summary>
        /// Lookups run parent first because each child is searched under a node found earlier, for
        /// example _amountCon before _texts and the plural nodes. The close button is searched
        /// under CaseClosedEvent, not the scene root.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popups                              = _sceneObject.FindById<ControlNode>("Popups");
            _coinsBounds                         = _sceneObject.FindById<ControlNode>("CoinsBounds");
            _coins                               = _popups.FindById<BitmapTextNode>("Coins");
            _titleItemsRt                        = _popups.FindById<RenderTargetNode>("titleItemsRt");
            _titleRt                             = _popups.FindById<RenderTargetNode>("titleRt");
            _slotoCardIndication                 = _popups.FindById<ControlNode>("SlotoCardIndication");
            _progressBar                         = _popups.FindById<ProgressBarNode>("ProgressBar");
            _colectedItemsValue                  = _popups.FindById<BitmapTextNode>("ColectedItemsValue");
            _allItemsCollectProgressAnimation    = _popups.FindById<ControlNode>("AllItemsCollectProgressAnimation");
            _lucy                                = _popups.FindById<ControlNode>("Lucy");
            _newIndication                       = _popups.FindById<ControlNode>("NewIndication");
            _caseClosedEvent                     = _popups.FindById<ContainerNode>("CaseClosedEvent");
            _itemFound                           = _popups.FindById<ContainerNode>("ItemFound");
            _itemsValue                          = _titleItemsRt.FindById<BitmapTextNode>("ItemsValue");
            _incredible                          = _titleRt.FindById<BitmapTextNode>("incredible");
            _slotoCardStars                      = _slotoCardIndication.FindById<ContainerNode>("SlotoCardStars");
            _customImage                         = _slotoCardIndication.FindById<ContainerNode>("CustomImage");
            _collectProgressAnimationFinishEvent = _allItemsCollectProgressAnimation.FindById<ContainerNode>("CollectProgressAnimationFinishEvent");
            _lucysPlaceholder                    = _lucy.FindById<ContainerNode>("LucysPlaceholder");
            _newIndicationEvent                  = _newIndication.FindById<ContainerNode>("NewIndicationEvent");
            _closeBtn                            = _caseClosedEvent.FindById<ButtonNode>("CloseBtn");
            _amountCon                           = _slotoCardStars.FindById<ContainerNode>("amountCon");
            _cardType                            = _slotoCardStars.FindById<ControlNode>("CardType");
            _buttonText                          = _closeBtn.FindById<ControlNode>("ButtonText");
            _texts                               = _amountCon.FindById<ContainerNode>("texts");
            _slotoCardsAmount                    = _amountCon.FindById<BitmapTextNode>("slotoCardsAmount");
            _starsCon                            = _amountCon.FindById<ControlNode>("starsCon");
            _slotoCardsValue                     = _amountCon.FindById<BitmapTextNode>("SlotoCardsValue");
            _cards_plural_zero                   = _texts.FindById<BitmapTextNode>("cards_plural_zero");
            _cards_plural_one                    = _texts.FindById<BitmapTextNode>("cards_plural_one");
            _cards_plural_two                    = _texts.FindById<BitmapTextNode>("cards_plural_two");
            _cards_plural_few                    = _texts.FindById<BitmapTextNode>("cards_plural_few");
            _cards_plural_many                   = _texts.FindById<BitmapTextNode>("cards_plural_many");
            _cards_plural_other                  = _texts.FindById<BitmapTextNode>("cards_plural_other");

            base.InitializeComponents();
        }

        /// <summary>
        /// Expose the displayed text of each plural form node.
        /// </summary>
        public string CardsPluralZeroText  => _cards_plural_zero.GetVisualText();
        public string CardsPluralOneText   => _cards_plural_one.GetVisualText();
        public string CardsPluralTwoText   => _cards_plural_two.GetVisualText();
        public string CardsPluralFewText   => _cards_plural_few.GetVisualText();
        public string CardsPluralManyText  => _cards_plural_many.GetVisualText();
        public string CardsPluralOtherText => _cards_plural_other.GetVisualText();
    }
}
