/*
 * Fills and drives an info popup that shows a story's item progress, its coin and card reward, and
 * two how-to-play pages. InitializeComponents looks up the public node fields by scene id. The
 * constructor then wires the buttons to page events, builds the card-type table and adds two
 * streamed image nodes. Setup writes the progress and reward text and switches the card container
 * between its card and coin-only states, and the two stream setters fill the images. Most other
 * methods post one named event to a node's state machine, so those names must match states defined
 * in the scene.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.HiddenObject.Model;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Unity;
using Monosyne.Ext.Utils;
using Monosyne.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.HiddenObject.UI
{
    [SceneResource("HO/Popup/Info/scenePopupInfo.object")]
    public class HiddenObjectInfoPopup : PopupV3<Unit>
    {
        /// <summary>
        /// Maps a card type to the method that posts its art state. GoldenNew shares Golden and
        /// SyslovNew shares Standart, and Setup falls back to Standart for any type not listed
        /// here.
        /// </summary>
        private readonly Dictionary<SlotoCardType,Action> _cardTypeNames = new Dictionary<SlotoCardType, Action>(); 
        /// <summary>
        /// Prefix of the plural text nodes under _texts, whose ids end in zero, one, two, few, many
        /// and other.
        /// </summary>
        private const string CardsPluralTemplate = "cards_plural_{0}";
        /// <summary>
        /// Starts with an empty handler so the video button's lambda can invoke it when there are
        /// no subscribers.
        /// </summary>
        public event Action ShowVideoClicked = ()=>{ };
        /// <summary>
        /// Created in the constructor and parented under _customImage; SetCustomRewardAssetStream
        /// feeds it.
        /// </summary>
        private readonly ImageStreamNode _customRewardImage;
        /// <summary>
        /// Created in the constructor and parented under _seeCaseImage, which sits inside the video
        /// button.
        /// </summary>
        private readonly ImageStreamNode _seeCaseCustomImage;
        private readonly IPluralTextResolver _cardsTextResolver;

        /// <summary>
        /// These public node fields are assigned by id in InitializeComponents. The constructor
        /// body subscribes to several of them, so those lookups must already have run.
        /// </summary>
        public ControlNode _infoPages;
        public ButtonNode _videoBtn;
        public ButtonNode _closeBtn;
        public ProgressBarNode _progressBar;
        public ButtonNode _howToPlayBtn_Page1;
        public MultilineBitmapTextNode _coins;
        public ControlNode _slotoCardsCon;
        public BitmapTextNode _colectedItemsValue;
        public BitmapTextNode _itemsValue;
        public ButtonNode _howToPlayBtn_Page2;
        public ButtonNode _backBtn_Page2;
        public MultilineBitmapTextNode _page2txt2;
        public MultilineBitmapTextNode _page2txt1;
        public ButtonNode _backBtn_Page3;
        public MultilineBitmapTextNode _page3txt0;
        public MultilineBitmapTextNode _page3txt1;
        public MultilineBitmapTextNode _page3txt2;
        public ColorCorrectionNode _seeCaseImage;
        public ContainerNode _slotoCardStars;
        public ContainerNode _customImage;
        public ContainerNode _amountCon;
        public ControlNode _cardType;
        public ContainerNode _texts;
        public BitmapTextNode _slotoCardsAmount;
        public ControlNode _starsCon;
        public BitmapTextNode _slotoCardsValue;
        public BitmapTextNode _cards_plural_zero;
        public BitmapTextNode _cards_plural_one;
        public BitmapTextNode _cards_plural_two;
        public BitmapTextNode _cards_plural_few;
        public BitmapTextNode _cards_plural_many;
        public BitmapTextNode _cards_plural_other;

        public HiddenObjectInfoPopup(ContainerNode rootNode, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
            : base(rootNode, contentManager)
        {
            _closeBtn.Clicked += () => DoClose(Unit.Nothing);
            _howToPlayBtn_Page1.Clicked += InfoPages_HowToPlayPage1;
            _howToPlayBtn_Page2.Clicked += InfoPages_HowToPlayPage2;
            // Back from the third page leads to how-to-play page 1, and back from the second page
            // leads to the main page.
            _backBtn_Page2.Clicked += InfoPages_MainPage;
            _backBtn_Page3.Clicked += InfoPages_HowToPlayPage1;
            _videoBtn.Clicked += () => ShowVideoClicked();
            // Uses Dictionary.Add, which throws on a repeated key, so the table can be built only
            // once per popup.
            InitCardTypes();

            _customRewardImage = new ImageStreamNode(Game);
            _customImage.AddChild(_customRewardImage);

            _seeCaseCustomImage = new ImageStreamNode(Game);
            _seeCaseImage.AddChild(_seeCaseCustomImage);

            // The plural resolver is built from the text nodes under _texts, so _texts must
            // already be found.
            _cardsTextResolver = textResolver.InitFromArt(_texts, CardsPluralTemplate);
        }

        private void InitCardTypes()
        {
            _cardTypeNames.Add(SlotoCardType.Ace, CardType_Ace);
            _cardTypeNames.Add(SlotoCardType.Golden, CardType_Golden);
            _cardTypeNames.Add(SlotoCardType.GoldenNew, CardType_Golden);
            _cardTypeNames.Add(SlotoCardType.Standart, CardType_Standart);
            _cardTypeNames.Add(SlotoCardType.SyslovNew, CardType_Standart);
        }

        /// <summary>
        /// Reads model.Reward without a null check. A positive card count shows the card branch;
        /// otherwise the popup shows the coin-only state.
        /// </summary>
        public void Setup(HiddenObjectStoryModel model)
        {
            // progress
            _progressBar.Numeric.SetValues(0f, model.ItemsFound, model.ItemsTotal);
            _itemsValue.TextRenderer.Text = string.Format("{0}", model.ItemsTotal);
            // For 3 of 12 items found this shows "3/12", while _itemsValue shows just "12".
            _colectedItemsValue.TextRenderer.Text = string.Format("{0}/{1}", model.ItemsFound, model.ItemsTotal);

            // item reward
            _coins.TextRenderer.Text = string.Format("+{0:N0}", model.Reward.CoinsReward);

            // A zero or negative card count hides the card block and posts the coin-only state.
            if (model.Reward.SlotocardsReward > 0)
            {
                var sc = model.Reward.SlotocardWithMaxRarity;
                _slotoCardsValue.TextRenderer.Text = sc.ToString();
                var counter = model.Reward.SlotocardsReward;
                // The resolver returns a format text for the count, and its {0} is then filled
                // with that same count, so 3 gives the plural form chosen for 3 with the number 3
                // in it.
                _slotoCardsAmount.TextRenderer.Text = string.Format(_cardsTextResolver.Resolve(counter), counter);

                if (_cardTypeNames.ContainsKey(model.Reward.SlotocardsType))
                {
                    // Invokes the stored method, which posts that type's art state to _cardType.
                    _cardTypeNames[model.Reward.SlotocardsType]();
                }
                else
                {
                    CardType_Standart();
                }

                SlotoCardsCon_Show();
                // The rarity's ToString result is sent directly as the event name. It is the same
                // kind of name that StarsCon_1 to StarsCon_5 post.
                _starsCon.StateMachine.SendEvent(new ParamEvent<string>(model.Reward.SlotocardsRarity.ToString()));
            }
            else
            {
                SlotoCardsCon_Hide();
                SlotoCardsCon_ShowCoins();
            }
        }

        /// <summary>
        /// Switches the card container to its CustomImage state. Setup posts show, hide or
        /// showCoins to the same node, so if this is called before Setup, Setup's event comes after
        /// it.
        /// </summary>
        public void SetCustomRewardAssetStream(System.IO.Stream customRewardImageStream)
        {
            _customRewardImage.SetStream(customRewardImageStream);
            SlotoCardsCon_CustomImage();
        }

        public void SetSeeCaseAssetStream(System.IO.Stream seeCaseImageStream)
        {
            // Only replaces the image; it posts no state change.
            _seeCaseCustomImage.SetStream(seeCaseImageStream);
        }

        public void ToogleVideoButton(bool enable)
        {
            // True enables the video button and false disables it.
            _videoBtn.Disabled = !enable;
        }

        /// <summary>
        /// Left empty, so the back button does not close this popup; in this class only the close
        /// button closes it.
        /// </summary>
        protected override void OnBackButton()
        {
            // nothing
        }

        #region Generated Methods

        /// <summary>
        /// Each generated method posts one fixed event name to one node's state machine. These
        /// names must keep matching the states in the scene.
        /// </summary>
        public void InfoPages_MainPage()
        {
            _infoPages.PostStateMachineEvent("MainPage");
        }

        public void InfoPages_HowToPlayPage1()
        {
            _infoPages.PostStateMachineEvent("HowToPlayPage_1");
        }

        public void InfoPages_HowToPlayPage2()
        {
            _infoPages.PostStateMachineEvent("HowToPlayPage_2");
        }

        public void HowToPlayBtn_Page1_NoSoundHover()
        {
            _howToPlayBtn_Page1.PostStateMachineEvent("noSoundHover");
        }

        public void HowToPlayBtn_Page1_YesSoundHover()
        {
            _howToPlayBtn_Page1.PostStateMachineEvent("yesSoundHover");
        }

        public void HowToPlayBtn_Page1_Up()
        {
            _howToPlayBtn_Page1.PostStateMachineEvent("up");
        }

        public void HowToPlayBtn_Page1_Dis()
        {
            _howToPlayBtn_Page1.PostStateMachineEvent("dis");
        }

        public void SlotoCardsCon_Hide()
        {
            _slotoCardsCon.PostStateMachineEvent("hide");
        }

        public void SlotoCardsCon_Show()
        {
            _slotoCardsCon.PostStateMachineEvent("show");
        }

        public void SlotoCardsCon_ShowCoins()
        {
            _slotoCardsCon.PostStateMachineEvent("showCoins");
        }

        public void SlotoCardsCon_CustomImage()
        {
            _slotoCardsCon.PostStateMachineEvent("CustomImage");
        }

        public void StarsCon_1()
        {
            _starsCon.PostStateMachineEvent("1");
        }

        public void StarsCon_2()
        {
            _starsCon.PostStateMachineEvent("2");
        }

        public void StarsCon_3()
        {
            _starsCon.PostStateMachineEvent("3");
        }

        public void StarsCon_4()
        {
            _starsCon.PostStateMachineEvent("4");
        }

        public void StarsCon_5()
        {
            _starsCon.PostStateMachineEvent("5");
        }

        public void CardType_Standart()
        {
            _cardType.PostStateMachineEvent("Standart");
        }

        public void CardType_Ace()
        {
            _cardType.PostStateMachineEvent("Ace");
        }

        public void CardType_Golden()
        {
            _cardType.PostStateMachineEvent("Golden");
        }

        public void CardType_Wild()
        {
            _cardType.PostStateMachineEvent("Wild");
        }

        public void HowToPlayBtn_Page2_NoSoundHover()
        {
            _howToPlayBtn_Page2.PostStateMachineEvent("noSoundHover");
        }

        public void HowToPlayBtn_Page2_YesSoundHover()
        {
            _howToPlayBtn_Page2.PostStateMachineEvent("yesSoundHover");
        }

        public void HowToPlayBtn_Page2_Up()
        {
            _howToPlayBtn_Page2.PostStateMachineEvent("up");
        }

        public void HowToPlayBtn_Page2_Dis()
        {
            _howToPlayBtn_Page2.PostStateMachineEvent("dis");
        }

        public void BackBtn_Page2_NoSoundHover()
        {
            _backBtn_Page2.PostStateMachineEvent("noSoundHover");
        }

        public void BackBtn_Page2_YesSoundHover()
        {
            _backBtn_Page2.PostStateMachineEvent("yesSoundHover");
        }

        public void BackBtn_Page2_Up()
        {
            _backBtn_Page2.PostStateMachineEvent("up");
        }

        public void BackBtn_Page2_Dis()
        {
            _backBtn_Page2.PostStateMachineEvent("dis");
        }

        public void BackBtn_Page3_NoSoundHover()
        {
            _backBtn_Page3.PostStateMachineEvent("noSoundHover");
        }

        public void BackBtn_Page3_YesSoundHover()
        {
            _backBtn_Page3.PostStateMachineEvent("yesSoundHover");
        }

        public void BackBtn_Page3_Up()
        {
            _backBtn_Page3.PostStateMachineEvent("up");
        }

        public void BackBtn_Page3_Dis()
        {
            _backBtn_Page3.PostStateMachineEvent("dis");
        }

        public void VideoBtn_NoSoundHover()
        {
            _videoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void VideoBtn_YesSoundHover()
        {
            _videoBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void VideoBtn_Up()
        {
            _videoBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Lookups run parent first: each child is searched inside a node found above it, along the
        /// chain _infoPages, _slotoCardsCon, _slotoCardStars, _amountCon, _texts. Moving a line
        /// above its parent's lookup would call FindById on a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _infoPages = _sceneObject.FindById<ControlNode>("InfoPages");
            _videoBtn = _sceneObject.FindById<ButtonNode>("VideoBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _progressBar = _infoPages.FindById<ProgressBarNode>("ProgressBar");
            _howToPlayBtn_Page1 = _infoPages.FindById<ButtonNode>("HowToPlayBtn_Page1");
            _coins = _infoPages.FindById<MultilineBitmapTextNode>("Coins");
            _slotoCardsCon = _infoPages.FindById<ControlNode>("slotoCardsCon");
            _colectedItemsValue = _infoPages.FindById<BitmapTextNode>("ColectedItemsValue");
            _itemsValue = _infoPages.FindById<BitmapTextNode>("ItemsValue");
            _howToPlayBtn_Page2 = _infoPages.FindById<ButtonNode>("HowToPlayBtn_Page2");
            _backBtn_Page2 = _infoPages.FindById<ButtonNode>("BackBtn_Page2");
            _page2txt2 = _infoPages.FindById<MultilineBitmapTextNode>("page2txt2");
            _page2txt1 = _infoPages.FindById<MultilineBitmapTextNode>("page2txt1");
            _backBtn_Page3 = _infoPages.FindById<ButtonNode>("BackBtn_Page3");
            _page3txt0 = _infoPages.FindById<MultilineBitmapTextNode>("page3txt0");
            _page3txt1 = _infoPages.FindById<MultilineBitmapTextNode>("page3txt1");
            _page3txt2 = _infoPages.FindById<MultilineBitmapTextNode>("page3txt2");
            // SeeCaseImage is searched inside the video button, not inside the info pages.
            _seeCaseImage = _videoBtn.FindById<ColorCorrectionNode>("SeeCaseImage");
            _slotoCardStars = _slotoCardsCon.FindById<ContainerNode>("SlotoCardStars");
            _customImage = _slotoCardsCon.FindById<ContainerNode>("CustomImage");
            _amountCon = _slotoCardStars.FindById<ContainerNode>("amountCon");
            _cardType = _slotoCardStars.FindById<ControlNode>("CardType");
            _texts = _amountCon.FindById<ContainerNode>("texts");
            _slotoCardsAmount = _amountCon.FindById<BitmapTextNode>("slotoCardsAmount");
            _starsCon = _amountCon.FindById<ControlNode>("starsCon");
            _slotoCardsValue = _amountCon.FindById<BitmapTextNode>("SlotoCardsValue");
            _cards_plural_zero = _texts.FindById<BitmapTextNode>("cards_plural_zero");
            _cards_plural_one = _texts.FindById<BitmapTextNode>("cards_plural_one");
            _cards_plural_two = _texts.FindById<BitmapTextNode>("cards_plural_two");
            _cards_plural_few = _texts.FindById<BitmapTextNode>("cards_plural_few");
            _cards_plural_many = _texts.FindById<BitmapTextNode>("cards_plural_many");
            _cards_plural_other = _texts.FindById<BitmapTextNode>("cards_plural_other");
            base.InitializeComponents();
        }

        #endregion Generated Methods

        /// <summary>
        /// These expose the visible text of each plural node under _texts.
        /// </summary>
        public string CardsPluralZeroText => _cards_plural_zero.GetVisualText();

        public string CardsPluralOneText => _cards_plural_one.GetVisualText();

        public string CardsPluralTwoText => _cards_plural_two.GetVisualText();

        public string CardsPluralFewText => _cards_plural_few.GetVisualText();

        public string CardsPluralManyText => _cards_plural_many.GetVisualText();

        public string CardsPluralOtherText => _cards_plural_other.GetVisualText();
    }
}
