/*
 * Turns a version 3 scene into the inbox page view. InitializeComponents finds every node by id,
 * parent before child. The constructor then attaches six button Clicked handlers that re-raise
 * public Action events, and copies each send button's default per-day wording into its visible
 * subtitle. Callers switch pages with ShowCollectPage and ShowSendPage, and steer the coins,
 * mystery and sloto send buttons through methods that switch on InboxSendButtonType and either
 * post a state-machine event or write a text renderer. The string properties at the end read
 * wording from the line0, line1 and button texts nodes, and Dispose raises Disposing and detaches
 * the six handlers.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.View.Page.Interface;
using BRITEVEX.Presenters.Presenter;

// ReSharper disable InconsistentNaming
namespace BRITEVEX.PlayerProfile.Inbox.View.Page
{
    /// <summary>
    /// Binds the class to the named scene object and marks it SceneVersion.Version3 with
    /// ScreenConstructor.Custom. The class's one constructor takes the root ContainerNode and an
    /// IHierarchicContentManager and passes both to UIControlV3.
    /// </summary>
    [SceneResource("PlayersProfile/Popup/Inbox/scenePages@.object", version: SceneVersion.Version3, constructor: ScreenConstructor.Custom)]
    public class InboxPageView : UIControlV3, ISendGiftsButtonView, IPresenterView, IInboxInnerTexts
    {
        /// <summary>
        /// Root of every lookup in InitializeComponents, found under _sceneObject by the id Page;
        /// each other field is reached from it directly or through a child. Page_CollectActive and
        /// Page_SendActive post collectActive and sendActive to its state machine, and that is how
        /// ShowCollectPage and ShowSendPage change the page.
        /// </summary>
        public ControlNode _page;
        /// <summary>
        /// Un-hidden by ShowCollectPage when gifts are available and hidden by ShowSendPage. The
        /// same node is handed out as CollectScrollContainer, so code outside this class can change
        /// it too. Its Hidden flag is not reset on the collect page when there are no gifts.
        /// </summary>
        public ContainerNode _scrollContainer;
        /// <summary>
        /// Parent of the FbConnect button, the FbConnect and no-gifts texts, BtnCoins and the coins
        /// timerContainer. FindById for all of them is called on this container, so moving any of
        /// those nodes to another parent in the scene means changing the lookup too.
        /// </summary>
        public ContainerNode _coins;
        /// <summary>
        /// Parent of the scroll bar, BtnSloto and the sloto timerContainer. The scroll bar is
        /// searched here rather than under _scrollContainer.
        /// </summary>
        public ContainerNode _sloto;
        public BitmapTextNode _txtCollectActive;
        public BitmapTextNode _txtSendActive;
        /// <summary>
        /// Clicking it raises SendPageClicked. HideSendPageButton sets its Hidden flag, and no
        /// method in this class clears that flag again.
        /// </summary>
        public ButtonNode _sendBtn;
        /// <summary>
        /// _line1 and _line0 are the two line containers. InitializeComponents searches each for
        /// one InnerItem text node and one texts container.
        /// </summary>
        public ContainerNode _line1;
        public ContainerNode _line0;
        /// <summary>
        /// Parent of BtnMystery and the mystery timerContainer. It is the third container searched
        /// for a node with the id timerContainer.
        /// </summary>
        public ContainerNode _mystery;
        public ButtonNode _collectBtn;
        /// <summary>
        /// Shown together with _fbConnectTxt by ShowFbConnectText and hidden by the other two
        /// no-gifts helpers. A click on it raises SocialNetworkConnectClicked, not an event named
        /// after the button.
        /// </summary>
        public ButtonNode _fbConnectBtn;
        public ContainerNode _fbConnectTxt;
        public ContainerNode _noGiftsTxt;
        public ButtonNode _btnCoins;
        /// <summary>
        /// Stored as the concrete SpriteScrollBarNode but exposed through ScrollBar as
        /// AbstractScrollBarNode, so callers see only the base type.
        /// </summary>
        public SpriteScrollBarNode _scrollBar;
        public ButtonNode _btnSloto;
        public BitmapTextNode _txtSend;
        /// <summary>
        /// Each line's InnerItem text node is searched under _line1 or _line0, the same parent that
        /// is searched for that line's texts container.
        /// </summary>
        public BitmapTextNode _line1InnerItem;
        public BitmapTextNode _line0InnerItem;
        /// <summary>
        /// The mystery send button. Its Clicked handler raises SendMysteryClicked, and
        /// InboxSendButtonType.MysteryBox selects it in every switch method.
        /// </summary>
        public ButtonNode _btnMystery;
        public BitmapTextNode _txtCollect;
        /// <summary>
        /// Three timer containers share the id timerContainer in the scene; the parent searched
        /// (_coins, _sloto or _mystery) is the only thing that tells them apart. ShowSendTimer
        /// posts show to them and HideSendTimer posts default.
        /// </summary>
        public ControlNode _coinstimerContainer;
        public ControlNode _slototimerContainer;
        public ControlNode _mysterytimerContainer;
        /// <summary>
        /// Parents of every line1InnerItem_ and line0InnerItem_ text node. They are handed out
        /// unchanged as Line1Texts and Line0Texts.
        /// </summary>
        public ContainerNode _line1texts;
        public ContainerNode _line0texts;
        public BitmapTextNode _txtFbconnect;
        /// <summary>
        /// The one MultilineBitmapTextNode in the class. It is looked up under _fbConnectBtn
        /// together with _txtFbconnect.
        /// </summary>
        public MultilineBitmapTextNode _txtFbPlayWithFriends;
        public BitmapTextNode _txtWantMore;
        /// <summary>
        /// _txtNoGifts sits in _noGiftsTxt and _txtWantMore sits in _fbConnectTxt. ShowCollectPage
        /// toggles the Visible flag of those containers, not of these text nodes.
        /// </summary>
        public BitmapTextNode _txtNoGifts;
        public BitmapTextNode _txtFreeCoins;
        /// <summary>
        /// The visible per-day subtitle of BtnCoins. SetDefaultSubtitleText fills it from the
        /// coinsPerDayTxt_default node at construction, and SetSendSubtitleText replaces it later.
        /// _cardsPerDayTxt and _mysteryPerDayTxt work the same way for their buttons.
        /// </summary>
        public BitmapTextNode _coinsPerDayTxt;
        public BitmapTextNode _txtSlotoCards;
        public BitmapTextNode _cardsPerDayTxt;
        /// <summary>
        /// From here to _line1InnerItem_QuestSaga, each field is a text node under _line1texts.
        /// Each has a matching Line1InnerItem...Text property near the end of the class that reads
        /// it through TextHelpers.GetVisualText.
        /// </summary>
        public BitmapTextNode _line1InnerItem_sentYouCoins;
        /// <summary>
        /// The suffixes zero, one, two, few, many and other are the six CLDR plural categories.
        /// Each family here keeps one node per category, so every category has its own node and its
        /// own property.
        /// </summary>
        public BitmapTextNode _line1InnerItem_cads_one;
        public BitmapTextNode _line1InnerItem_cads_other;
        public BitmapTextNode _line1InnerItem_cads_many;
        public BitmapTextNode _line1InnerItem_cads_few;
        public BitmapTextNode _line1InnerItem_cads_two;
        public BitmapTextNode _line1InnerItem_cads_zero;
        public BitmapTextNode _line1InnerItem_sentYouMysteryGift;
        public BitmapTextNode _line1InnerItem_giftCardsText;
        public BitmapTextNode _line1InnerItem_promoCode;
        public BitmapTextNode _line1InnerItem_coinsNoEMark;
        public BitmapTextNode _line1InnerItem_dailyMissionsBunchOfPrizes;
        public BitmapTextNode _line1InnerItem_coinsAndMore;
        public BitmapTextNode _line1InnerItem_sentYouGems;
        public BitmapTextNode _line1InnerItem_miniGames;
        public BitmapTextNode _line1InnerItem_BlastGameExtraPicksCompensation;
        public BitmapTextNode _line1InnerItem_slotoBucksCompensation;
        public BitmapTextNode _line1InnerItem_blastGameRecoveryGiftCoins;
        public BitmapTextNode _line1InnerItem_blastGameRecoveryGiftSlotoCards;
        public BitmapTextNode _line1InnerItem_pachinkoRewardPlay;
        public BitmapTextNode _line1InnerItem_stampCardsGCPBonusDescription;
        public BitmapTextNode _line1InnerItem_leprechaunBonus;
        public BitmapTextNode _line1InnerItem_rewardedVideosBonus;
        public BitmapTextNode _line1InnerItem_cashbackGoldenBonusReward;
        public BitmapTextNode _line1InnerItem_GCPSlotoClansTrade;
        public BitmapTextNode _line1InnerItem_GCPSlotoClansChallengesCoinsReward;
        public BitmapTextNode _line1InnerItem_GCPSlotoClansChallengesMidReward;
        public BitmapTextNode _line1InnerItem_GCPSlotoClansChallengesFinalReward;
        public BitmapTextNode _line1InnerItem_socialBonusRewardCoins;
        public BitmapTextNode _line1InnerItem_youGotCoins;
        public BitmapTextNode _line1InnerItem_trophiesInboxSubTitleSpins;
        public BitmapTextNode _line1InnerItem_trophiesInboxSubTitleDefault;
        public BitmapTextNode _line1InnerItem_silverLionTapGame;
        public BitmapTextNode _line1InnerItem_youGotSlotoBucks;
        public BitmapTextNode _line1InnerItem_mysteryGiftRecovered;
        public BitmapTextNode _line1InnerItem_cashbackPromoBonusGCP;
        public BitmapTextNode _line1InnerItem_cashbackInitialBonusGCP;
        public BitmapTextNode _line1InnerItem_auctionsCoinsRecoveryReward;
        public BitmapTextNode _line1InnerItem_there;
        public BitmapTextNode _line1InnerItem_pachinkoReward;
        /// <summary>
        /// The numGems family uses the same six categories, and numCoins below repeats them again.
        /// </summary>
        public BitmapTextNode _line1InnerItem_numGems_one;
        public BitmapTextNode _line1InnerItem_numGems_other;
        public BitmapTextNode _line1InnerItem_numGems_many;
        public BitmapTextNode _line1InnerItem_numGems_few;
        public BitmapTextNode _line1InnerItem_numGems_two;
        public BitmapTextNode _line1InnerItem_numGems_zero;
        public BitmapTextNode _line1InnerItem_slotoCards;
        public BitmapTextNode _line1InnerItem_pachinkoRewardWildCard;
        public BitmapTextNode _line1InnerItem_pachinkoRewardPiggy;
        public BitmapTextNode _line1InnerItem_pachinkoRewardSicBo;
        public BitmapTextNode _line1InnerItem_pachinkoRewardMfe;
        public BitmapTextNode _line1InnerItem_pachinkoRewardMfeCommon;
        public BitmapTextNode _line1InnerItem_pachinkoRewardLionMiniGame;
        public BitmapTextNode _line1InnerItem_dailyMissionsLevelBoomBoosterDuration;
        public BitmapTextNode _line1InnerItem_dailyMissionsStarDiceBoosterDuration;
        public BitmapTextNode _line1InnerItem_dailyMissionsMegaBonanzaBoosterDuration;
        public BitmapTextNode _line1InnerItem_gameMania;
        public BitmapTextNode _line1InnerItem_dailyMissionsRewardGameManiaFor;
        public BitmapTextNode _line1InnerItem_slotoCardsBingoBonusBingo;
        public BitmapTextNode _line1InnerItem_slotoCardsBingoBonusTotalBingo;
        public BitmapTextNode _line1InnerItem_slotoCardsBingoBonusGoldenBingo;
        /// <summary>
        /// The whammy family has default, gems and coins nodes. Only gems and coins also have
        /// Format properties.
        /// </summary>
        public BitmapTextNode _line1InnerItem_whammy_default;
        public BitmapTextNode _line1InnerItem_whammy_gems;
        public BitmapTextNode _line1InnerItem_whammy_coins;
        public BitmapTextNode _line1InnerItem_numCoins_one;
        public BitmapTextNode _line1InnerItem_numCoins_other;
        public BitmapTextNode _line1InnerItem_numCoins_many;
        public BitmapTextNode _line1InnerItem_numCoins_few;
        public BitmapTextNode _line1InnerItem_numCoins_two;
        public BitmapTextNode _line1InnerItem_numCoins_zero;
        public BitmapTextNode _line1InnerItem_casinoGuardSlotoCards;
        public BitmapTextNode _line1InnerItem_casinoGuardGoldCards;
        public BitmapTextNode _line1InnerItem_casinoGuardGameMania;
        public BitmapTextNode _line1InnerItem_casinoGuardGameManiaEmpty;
        public BitmapTextNode _line1InnerItem_casinoGuardMegaBonanza;
        public BitmapTextNode _line1InnerItem_casinoGuardStarDice;
        public BitmapTextNode _line1InnerItem_casinoGuardLevelBoom;
        /// <summary>
        /// There are four casinoGuard families, numGems, numHits, numExtraPicks and numCoins, with
        /// six plural categories each, giving 24 nodes. The field order here is zero, one, two,
        /// many, few, other, unlike the earlier families.
        /// </summary>
        public BitmapTextNode _line1InnerItem_casinoGuard_numGems_zero;
        public BitmapTextNode _line1InnerItem_casinoGuard_numGems_one;
        public BitmapTextNode _line1InnerItem_casinoGuard_numGems_two;
        public BitmapTextNode _line1InnerItem_casinoGuard_numGems_many;
        public BitmapTextNode _line1InnerItem_casinoGuard_numGems_few;
        public BitmapTextNode _line1InnerItem_casinoGuard_numGems_other;
        public BitmapTextNode _line1InnerItem_casinoGuard_numHits_zero;
        public BitmapTextNode _line1InnerItem_casinoGuard_numHits_one;
        public BitmapTextNode _line1InnerItem_casinoGuard_numHits_two;
        public BitmapTextNode _line1InnerItem_casinoGuard_numHits_many;
        public BitmapTextNode _line1InnerItem_casinoGuard_numHits_few;
        public BitmapTextNode _line1InnerItem_casinoGuard_numHits_other;
        public BitmapTextNode _line1InnerItem_casinoGuard_numExtraPicks_zero;
        public BitmapTextNode _line1InnerItem_casinoGuard_numExtraPicks_one;
        public BitmapTextNode _line1InnerItem_casinoGuard_numExtraPicks_two;
        public BitmapTextNode _line1InnerItem_casinoGuard_numExtraPicks_many;
        public BitmapTextNode _line1InnerItem_casinoGuard_numExtraPicks_few;
        public BitmapTextNode _line1InnerItem_casinoGuard_numExtraPicks_other;
        public BitmapTextNode _line1InnerItem_casinoGuard_numCoins_zero;
        public BitmapTextNode _line1InnerItem_casinoGuard_numCoins_one;
        public BitmapTextNode _line1InnerItem_casinoGuard_numCoins_two;
        public BitmapTextNode _line1InnerItem_casinoGuard_numCoins_many;
        public BitmapTextNode _line1InnerItem_casinoGuard_numCoins_few;
        public BitmapTextNode _line1InnerItem_casinoGuard_numCoins_other;
        /// <summary>
        /// _line1InnerItem_XHunt_progressStep and _line1InnerItem_XHunt_SlotoCards are separate
        /// nodes from _line1InnerItem_XHunt, and each has its own property.
        /// </summary>
        public BitmapTextNode _line1InnerItem_XHunt;
        public BitmapTextNode _line1InnerItem_XHunt_progressStep;
        public BitmapTextNode _line1InnerItem_XHunt_SlotoCards;
        public BitmapTextNode _line1InnerItem_ShinyShow;
        public BitmapTextNode _line1InnerItem_QuestSaga;
        /// <summary>
        /// From here to _line0InnerItem_QuestSaga, each field is a text node under _line0texts with
        /// a matching Line0InnerItem...Text property. Among the line nodes, only line1 ones have
        /// Format properties.
        /// </summary>
        public BitmapTextNode _line0InnerItem_cashbackInitialBonusGCP;
        public BitmapTextNode _line0InnerItem_cashbackPromoBonusGCP;
        public BitmapTextNode _line0InnerItem_cashbackBonusGCP;
        public BitmapTextNode _line0InnerItem_giftLucy;
        public BitmapTextNode _line0InnerItem_contestPrizeGift;
        public BitmapTextNode _line0InnerItem_slotomaniaTeam;
        public BitmapTextNode _line0InnerItem_miniGames;
        public BitmapTextNode _line0InnerItem_blastGameRecoveryGiftJackpot;
        public BitmapTextNode _line0InnerItem_blastGameRecoveryGiftName;
        public BitmapTextNode _line0InnerItem_pachinkoClassic;
        public BitmapTextNode _line0InnerItem_pachinkoHeat;
        public BitmapTextNode _line0InnerItem_mysteryGiftRecoveryBonus;
        public BitmapTextNode _line0InnerItem_stampCardsGCPBonus;
        public BitmapTextNode _line0InnerItem_dailyMissionsGiftName;
        public BitmapTextNode _line0InnerItem_superDashGiftName;
        public BitmapTextNode _line0InnerItem_dashBarGiftName;
        public BitmapTextNode _line0InnerItem_leprechaunBonus;
        public BitmapTextNode _line0InnerItem_rewardedVideo;
        public BitmapTextNode _line0InnerItem_cashbackGoldenBonus;
        public BitmapTextNode _line0InnerItem_slotoCardsBingoBonus;
        public BitmapTextNode _line0InnerItem_GCPSlotoClansBonus;
        public BitmapTextNode _line0InnerItem_GCPSlotoClansTrade;
        public BitmapTextNode _line0InnerItem_GCPSlotoClansChallenges;
        public BitmapTextNode _line0InnerItem_slotoClansTournaments;
        public BitmapTextNode _line0InnerItem_auctions;
        public BitmapTextNode _line0InnerItem_auctionsRewardSkuText;
        public BitmapTextNode _line0InnerItem_pachinkoRewardSkuText;
        public BitmapTextNode _line0InnerItem_rubyVsPearlSocialBonus;
        public BitmapTextNode _line0InnerItem_SlotoBossSocialBonus;
        public BitmapTextNode _line0InnerItem_molezillaSocialBonus;
        public BitmapTextNode _line0InnerItem_trophies;
        public BitmapTextNode _line0InnerItem_starDiceBoosterPrize;
        public BitmapTextNode _line0InnerItem_goldenSpinPrize;
        public BitmapTextNode _line0InnerItem_lottoBonusPremiumPrize;
        public BitmapTextNode _line0InnerItem_silverLionTapGame;
        public BitmapTextNode _line0InnerItem_slotoBucksRewardName;
        public BitmapTextNode _line0InnerItem_mysteryGiftFeatureName;
        /// <summary>
        /// The line0 coins family repeats the six plural categories, with one property each from
        /// Line0InnerItemCoinsOneText to Line0InnerItemCoinsZeroText.
        /// </summary>
        public BitmapTextNode _line0InnerItem_coins_one;
        public BitmapTextNode _line0InnerItem_coins_other;
        public BitmapTextNode _line0InnerItem_coins_many;
        public BitmapTextNode _line0InnerItem_coins_few;
        public BitmapTextNode _line0InnerItem_coins_two;
        public BitmapTextNode _line0InnerItem_coins_zero;
        public BitmapTextNode _line0InnerItem_whammy;
        public BitmapTextNode _line0InnerItem_welcomeGift;
        public BitmapTextNode _line0InnerItem_casinoGuard;
        public BitmapTextNode _line0InnerItem_XHunt;
        public BitmapTextNode _line0InnerItem_ShinyShow;
        public BitmapTextNode _line0InnerItem_QuestSaga;
        /// <summary>
        /// _txtMysteryGift and _mysteryPerDayTxt are found inside _btnMystery. _mysteryPerDayTxt is
        /// the visible mystery subtitle that SetSendSubtitleText writes for MysteryBox.
        /// </summary>
        public BitmapTextNode _txtMysteryGift;
        public BitmapTextNode _mysteryPerDayTxt;
        /// <summary>
        /// The texts container of each send button, and the parent of that button's four per-day
        /// wording variants.
        /// </summary>
        public ContainerNode _btnCoinstexts;
        public ContainerNode _btnSlototexts;
        public ContainerNode _btnMysterytexts;
        /// <summary>
        /// Each timer container holds a timerTxt node and a txtSendIn node. SetSendTimerText writes
        /// only the timerTxt of the chosen button; no method in this class writes the txtSendIn
        /// nodes.
        /// </summary>
        public BitmapTextNode _coinstimerContainertimerTxt;
        public BitmapTextNode _slototimerContainertimerTxt;
        public BitmapTextNode _mysterytimerContainertimerTxt;
        public BitmapTextNode _coinstimerContainertxtSendIn;
        public BitmapTextNode _slototimerContainertxtSendIn;
        public BitmapTextNode _mysterytimerContainertxtSendIn;
        /// <summary>
        /// Counter nodes exist only for the sloto and mystery buttons. SetSendLimitText writes the
        /// AlredySend and Limit nodes, while the Slash nodes keep whatever the scene gave them.
        /// </summary>
        public BitmapTextNode _btnSlotocounterSlash;
        public BitmapTextNode _btnMysterycounterSlash;
        public BitmapTextNode _btnSlotocounterLimit;
        public BitmapTextNode _btnMysterycounterLimit;
        public BitmapTextNode _btnSlotocounterAlredySend;
        public BitmapTextNode _btnMysterycounterAlredySend;
        /// <summary>
        /// Each send button has four wording variants: outOfTradable, noFriends, the limit text and
        /// default. The coins limit node is named sentLimit, while the cards and mystery limit
        /// nodes are named sendLimit. The properties that read them follow those spellings, which
        /// matters when searching for them.
        /// </summary>
        public BitmapTextNode _coinsPerDayTxt_outOfTradable;
        public BitmapTextNode _coinsPerDayTxt_noFriends;
        public BitmapTextNode _coinsPerDayTxt_sentLimit;
        public BitmapTextNode _coinsPerDayTxt_default;
        public BitmapTextNode _cardsPerDayTxt_outOfTradable;
        public BitmapTextNode _cardsPerDayTxt_noFriends;
        public BitmapTextNode _cardsPerDayTxt_sendLimit;
        public BitmapTextNode _cardsPerDayTxt_default;
        public BitmapTextNode _mysteryPerDayTxt_outOfTradable;
        public BitmapTextNode _mysteryPerDayTxt_noFriends;
        public BitmapTextNode _mysteryPerDayTxt_sendLimit;
        public BitmapTextNode _mysteryPerDayTxt_default;

        /// <summary>
        /// These three return TextRenderer.Format of the limit nodes. CoinsPerDayTxtSentLimitText,
        /// CardsPerDayTxtSendLimitText and MysteryPerDayTxtSendLimitText read the same nodes
        /// through TextHelpers.GetVisualText, so each limit node can be read two ways.
        /// </summary>
        public string SubTitleCoinsPerDayTxtSendLimitText => _coinsPerDayTxt_sentLimit.TextRenderer.Format;
        public string SubTitleMysteryPerDayTxtSendLimitText => _mysteryPerDayTxt_sendLimit.TextRenderer.Format;
        public string SubTitleCardsPerDayTxtSendLimitText => _cardsPerDayTxt_sendLimit.TextRenderer.Format;
        /// <summary>
        /// These return the stored container fields as they are, so a caller can search the line
        /// texts directly.
        /// </summary>
        public ContainerNode Line0Texts => _line0texts;
        public ContainerNode Line1Texts => _line1texts;

        /// <summary>
        /// Each event starts with an empty lambda. No outside code holds that delegate, so it
        /// cannot be removed and the event is never null. That lets the On... handlers and Dispose
        /// invoke the events with no null check.
        /// </summary>
        public event Action SendPageClicked = () => { };
        public event Action CollectPageClicked = () => { };
        public event Action SendCoinsClicked = () => { };
        public event Action SendMysteryClicked = () => { };
        public event Action SendSlotoCardsClicked = () => { };
        public event Action SocialNetworkConnectClicked = () => { };
        /// <summary>
        /// Raised from Dispose only when disposing is true, after base.Dispose has run.
        /// </summary>
        public event Action Disposing = () => { };

        public InboxPageView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // These lines read the button fields, so InitializeComponents must fill them before
            // this body runs. A null button here would throw NullReferenceException on the +=
            // access.
            _collectBtn.Clicked += OnCollectPageClicked;
            _sendBtn.Clicked += OnSendPageClicked;

            // Each send button gets its own handler, so SendCoinsClicked, SendMysteryClicked and
            // SendSlotoCardsClicked fire separately rather than as one event carrying an
            // InboxSendButtonType.
            _btnCoins.Clicked += OnSendCoinsClicked;
            _btnMystery.Clicked += OnSendMysteryClicked;
            _btnSloto.Clicked += OnSendSlotoCardsClicked;

            _fbConnectBtn.Clicked += OnFbConnectClicked;

            // Runs after the handlers are attached so the three subtitles start with the default
            // wording taken from the scene. SetSendSubtitleText can change them afterwards.
            SetDefaultSubtitleText();
        }

        void SetDefaultSubtitleText()
        {
            // Each Default property reads its node through TextHelpers.GetVisualText at the moment
            // it is called. The text copied here is whatever that node holds at construction, not
            // a live link.
            _coinsPerDayTxt.TextRenderer.Text = CoinsPerDayTxtDefaultText;
            _mysteryPerDayTxt.TextRenderer.Text = MysteryPerDayTxtDefaultText;
            _cardsPerDayTxt.TextRenderer.Text = CardsPerDayTxtDefaultText;
        }

        protected override void Dispose(bool disposing)
        {
            // The base Dispose runs before the disposing branch. The button fields are still used
            // afterwards to detach handlers, so that branch relies on the fields still holding
            // their nodes.
            base.Dispose(disposing);
            if (disposing)
            {
                // Disposing fires before the button handlers are removed. The class's own events
                // are not cleared, so their subscribers stay attached to this view object.
                Disposing();
                // Every -= here pairs with a += in the constructor. Adding a button handler there
                // needs a matching removal here, or the button's delegate keeps a reference to
                // this view.
                _collectBtn.Clicked -= OnCollectPageClicked;
                _sendBtn.Clicked -= OnSendPageClicked;

                _btnCoins.Clicked -= OnSendCoinsClicked;
                _btnMystery.Clicked -= OnSendMysteryClicked;
                _btnSloto.Clicked -= OnSendSlotoCardsClicked;

                _fbConnectBtn.Clicked -= OnFbConnectClicked;
            }
        }

        void OnSendPageClicked()
        {
            // The On... methods are private forwarders. The button Clicked events stay inside the
            // view, and callers subscribe to the view's Action events instead.
            SendPageClicked();
        }

        void OnCollectPageClicked()
        {
            // Raised on every click, including repeats. The class keeps no field recording which
            // page is active.
            CollectPageClicked();
        }

        void OnSendCoinsClicked()
        {
            // This view does not check whether BtnCoins was put in the dis state before raising
            // the event. The same holds for the mystery and sloto forwarders below.
            SendCoinsClicked();
        }

        void OnSendMysteryClicked()
        {
            SendMysteryClicked();
        }

        void OnSendSlotoCardsClicked()
        {
            SendSlotoCardsClicked();
        }

        void OnFbConnectClicked()
        {
            // The FbConnect button's handler raises SocialNetworkConnectClicked, so subscribers
            // listen under that name.
            SocialNetworkConnectClicked();
        }

        public void ShowCollectPage(bool isSocialProfileConnected, bool isGiftsAvailable)
        {
            // The page state is posted first, whatever the flags are. If gifts are available, the
            // scroll container is shown and all three no-gifts nodes are hidden, even when
            // isSocialProfileConnected is false. If there are no gifts but the profile is
            // connected, the no-gifts text is shown. If there are no gifts and no connection, the
            // FbConnect button and text are shown. In the last two cases _scrollContainer.Hidden
            // keeps its earlier value, so after ShowSendPage it stays hidden.
            Page_CollectActive();

            if (isGiftsAvailable)
            {
                HideNoGifts();
                // This is the only branch that clears Hidden on the scroll container; the no-gifts
                // branches never touch it.
                _scrollContainer.Hidden = false;
            }
            else if (isSocialProfileConnected)
            {
                ShowNoGiftsText();
            }
            else
            {
                ShowFbConnectText();
            }
        }

        void HideNoGifts()
        {
            // The three helpers each set all three nodes, so calling one fully replaces the
            // previous one's result. This helper turns all three off.
            _fbConnectBtn.Visible = false;
            _fbConnectTxt.Visible = false;
            _noGiftsTxt.Visible = false;
        }

        void ShowFbConnectText()
        {
            // The FbConnect button and its text are shown together, and the no-gifts text is
            // turned off.
            _fbConnectBtn.Visible = true;
            _fbConnectTxt.Visible = true;
            _noGiftsTxt.Visible = false;
        }

        void ShowNoGiftsText()
        {
            // The reverse of ShowFbConnectText: only the no-gifts text is visible.
            _fbConnectBtn.Visible = false;
            _fbConnectTxt.Visible = false;
            _noGiftsTxt.Visible = true;
        }

        public void ShowSendPage()
        {
            // Posts sendActive and hides the scroll container. It leaves the FbConnect and
            // no-gifts Visible flags as the collect page set them, and it does not change the send
            // buttons' state.
            Page_SendActive();
            _scrollContainer.Hidden = true;
        }

        /// <summary>
        /// Returns _scrollContainer itself. ShowCollectPage and ShowSendPage later set its Hidden
        /// flag, whatever an outside caller set before.
        /// </summary>
        public ContainerNode CollectScrollContainer => _scrollContainer;

        /// <summary>
        /// Upcasts the stored SpriteScrollBarNode to AbstractScrollBarNode.
        /// </summary>
        public AbstractScrollBarNode ScrollBar => _scrollBar;

        public void EnableSendButton(InboxSendButtonType buttonType)
        {
            // Enabling posts up, the same event that BtnCoins_Up, BtnMystery_Up and BtnSloto_Up
            // post. MysteryBox maps to BtnMystery and SlotoCards maps to BtnSloto. A buttonType
            // outside these three cases falls through with no change.
            switch (buttonType)
            {
                case InboxSendButtonType.Coins:
                    BtnCoins_Up();
                    break;

                case InboxSendButtonType.MysteryBox:
                    BtnMystery_Up();
                    break;

                case InboxSendButtonType.SlotoCards:
                    BtnSloto_Up();
                    break;
            }
        }

        public void DisableSendButton(InboxSendButtonType buttonType)
        {
            // Posts dis to the matching button. As in EnableSendButton, an unmatched buttonType
            // does nothing, and no visibility or text is changed.
            switch (buttonType)
            {
                case InboxSendButtonType.Coins:
                    BtnCoins_Dis();
                    break;

                case InboxSendButtonType.MysteryBox:
                    BtnMystery_Dis();
                    break;

                case InboxSendButtonType.SlotoCards:
                    BtnSloto_Dis();
                    break;
            }
        }

        public void ShowSendTimer(InboxSendButtonType buttonType)
        {
            // Posts show to the matching timer container. It does not set the timer text, so
            // SetSendTimerText must also be called for the container to show a current value.
            switch (buttonType)
            {
                case InboxSendButtonType.Coins:
                    CoinstimerContainer_Show();
                    break;

                case InboxSendButtonType.MysteryBox:
                    MysterytimerContainer_Show();
                    break;

                case InboxSendButtonType.SlotoCards:
                    SlototimerContainer_Show();
                    break;
            }
        }

        public void SetSendTimerText(string timerText, InboxSendButtonType buttonType)
        {
            // Writes timerText as is into the chosen container's timerTxt node without posting a
            // state, so the text can change while the container is in either state. For example,
            // SetSendTimerText(t, InboxSendButtonType.SlotoCards) writes into
            // _slototimerContainertimerTxt only.
            switch (buttonType)
            {
                case InboxSendButtonType.Coins:
                    _coinstimerContainertimerTxt.TextRenderer.Text = timerText;
                    break;

                case InboxSendButtonType.MysteryBox:
                    _mysterytimerContainertimerTxt.TextRenderer.Text = timerText;
                    break;

                case InboxSendButtonType.SlotoCards:
                    _slototimerContainertimerTxt.TextRenderer.Text = timerText;
                    break;
            }
        }

        public void HideSendTimer(InboxSendButtonType buttonType)
        {
            // Posts default, the event that ShowSendTimer's show is paired with in the container
            // state methods. The timer text node keeps its last value.
            switch (buttonType)
            {
                case InboxSendButtonType.Coins:
                    CoinstimerContainer_Default();
                    break;

                case InboxSendButtonType.MysteryBox:
                    MysterytimerContainer_Default();
                    break;

                case InboxSendButtonType.SlotoCards:
                    SlototimerContainer_Default();
                    break;
            }
        }

        public void SetSendLimitText(int alreadySend, int sendLimit, InboxSendButtonType buttonType)
        {
            // Only MysteryBox and SlotoCards are handled; Coins and any other value leave
            // everything unchanged, because no counter nodes are looked up for the coins button.
            // With alreadySend 3 and sendLimit 5 on SlotoCards, counterAlredySend shows 3 and
            // counterLimit shows 5. int.ToString uses the current culture, and the two numbers are
            // not compared.
            switch (buttonType)
            {
                case InboxSendButtonType.MysteryBox:
                    _btnMysterycounterAlredySend.TextRenderer.Text = alreadySend.ToString();
                    _btnMysterycounterLimit.TextRenderer.Text = sendLimit.ToString();
                    break;

                case InboxSendButtonType.SlotoCards:
                    _btnSlotocounterAlredySend.TextRenderer.Text = alreadySend.ToString();
                    _btnSlotocounterLimit.TextRenderer.Text = sendLimit.ToString();
                    break;
            }
        }

        public void SetSendSubtitleText(string coinsText, string mysteryText, string cardsText, InboxSendButtonType buttonType)
        {
            // Takes all three texts but writes only the one for buttonType. With MysteryBox,
            // mysteryText goes to _mysteryPerDayTxt and coinsText and cardsText are ignored. Any
            // other value changes nothing.
            switch (buttonType)
            {
                case InboxSendButtonType.Coins:
                    _coinsPerDayTxt.TextRenderer.Text = coinsText;
                    break;

                case InboxSendButtonType.MysteryBox:
                    _mysteryPerDayTxt.TextRenderer.Text = mysteryText;
                    break;

                case InboxSendButtonType.SlotoCards:
                    _cardsPerDayTxt.TextRenderer.Text = cardsText;
                    break;
            }
        }

        public void HideSendPageButton()
        {
            // Sets Hidden on the send page button. No method in this class shows it again.
            _sendBtn.Hidden = true;
        }

        /// <summary>
        /// These 30 properties return TextRenderer.Format of a line1 node rather than its displayed
        /// text. A line1 node without an entry here can be read only as text through its
        /// Line1InnerItem...Text property.
        /// </summary>
        public string Line1CoinsNoEMarkTextFormat => _line1InnerItem_coinsNoEMark.TextRenderer.Format;
        public string Line1CashbackPromoBonusGCPTextFormat => _line1InnerItem_cashbackPromoBonusGCP.TextRenderer.Format;
        public string Line1CashbackInitialBonusGCPTextFormat => _line1InnerItem_cashbackInitialBonusGCP.TextRenderer.Format;
        public string Line1SentYouCoinsTextFormat => _line1InnerItem_sentYouCoins.TextRenderer.Format;
        public string Line1CoinsAndMoreTextFormat => _line1InnerItem_coinsAndMore.TextRenderer.Format;
        public string Line1BlastGameRecoveryGiftCoinsTextFormat => _line1InnerItem_blastGameRecoveryGiftCoins.TextRenderer.Format;
        public string Line1StampCardsGCPBonusDescriptionTextFormat => _line1InnerItem_stampCardsGCPBonusDescription.TextRenderer.Format;
        public string Line1LeprechaunBonusTextFormat => _line1InnerItem_leprechaunBonus.TextRenderer.Format;
        public string Line1RewardedVideosBonusTextFormat => _line1InnerItem_rewardedVideosBonus.TextRenderer.Format;
        public string Line1CashbackGoldenBonusRewardTextFormat => _line1InnerItem_cashbackGoldenBonusReward.TextRenderer.Format;
        public string Line1SlotoCardsBingoBonusBingoTextFormat => _line1InnerItem_slotoCardsBingoBonusBingo.TextRenderer.Format;
        public string Line1SlotoCardsBingoBonusTotalBingoTextFormat => _line1InnerItem_slotoCardsBingoBonusTotalBingo.TextRenderer.Format;
        public string Line1SlotoCardsBingoBonusGoldenBingoTextFormat => _line1InnerItem_slotoCardsBingoBonusGoldenBingo.TextRenderer.Format;
        public string Line1GCPSlotoClansChallengesCoinsRewardTextFormat => _line1InnerItem_GCPSlotoClansChallengesCoinsReward.TextRenderer.Format;
        public string Line1PachinkoRewardTextFormat => _line1InnerItem_pachinkoReward.TextRenderer.Format;
        public string Line1DailyMissionsLevelBoomBoosterDurationTextFormat => _line1InnerItem_dailyMissionsLevelBoomBoosterDuration.TextRenderer.Format;
        public string Line1DailyMissionsStarDiceBoosterDurationTextFormat => _line1InnerItem_dailyMissionsStarDiceBoosterDuration.TextRenderer.Format;
        public string Line1DailyMissionsMegaBonanzaBoosterDurationTextFormat => _line1InnerItem_dailyMissionsMegaBonanzaBoosterDuration.TextRenderer.Format;
        public string Line1DailyMissionsRewardGameManiaForTextFormat => _line1InnerItem_dailyMissionsRewardGameManiaFor.TextRenderer.Format;
        public string Line1PachinkoRewardMfeTextFormat => _line1InnerItem_pachinkoRewardMfe.TextRenderer.Format;
        public string Line1SocialBonusRewardCoinsTextFormat => _line1InnerItem_socialBonusRewardCoins.TextRenderer.Format;
        public string Line1AuctionsCoinsRecoveryRewardTextFormat => _line1InnerItem_auctionsCoinsRecoveryReward.TextRenderer.Format;
        public string Line1TrophiesInboxSubTitleSpinsTextFormat => _line1InnerItem_trophiesInboxSubTitleSpins.TextRenderer.Format;
        public string Line1YouGotCoinsTextFormat => _line1InnerItem_youGotCoins.TextRenderer.Format;
        public string Line1YouGotSlotoBucksTextFormat => _line1InnerItem_youGotSlotoBucks.TextRenderer.Format;
        public string Line1SentYouGemsTextFormat => _line1InnerItem_sentYouGems.TextRenderer.Format;
        public string Line1BlastGameExtraPicksCompensationTextFormat => _line1InnerItem_BlastGameExtraPicksCompensation.TextRenderer.Format;
        public string Line1SlotoBucksCompensationTextFormat => _line1InnerItem_slotoBucksCompensation.TextRenderer.Format;
        public string Line1WhammyGemsTextFormat => _line1InnerItem_whammy_gems.TextRenderer.Format;
        public string Line1WhammyCoinsTextFormat => _line1InnerItem_whammy_coins.TextRenderer.Format;

        // states
        public void Page_CollectActive()
        {
            // The event names posted here and below are plain strings passed to
            // PostStateMachineEvent. The node's state machine in the scene acts on each name, and
            // nothing in this code checks that the names exist there.
            _page.PostStateMachineEvent("collectActive");
        }

        // states
        public void Page_SendActive()
        {
            // Paired with Page_CollectActive. ShowSendPage calls it before hiding the scroll
            // container.
            _page.PostStateMachineEvent("sendActive");
        }

        // id="FbConnectBtn" states
        public void FbConnectBtn_NoSoundHover()
        {
            // The FbConnect button has noSoundHover, yesSoundHover and up methods but no dis
            // method, unlike the three send buttons. The two hover methods differ only in the
            // event name they post.
            _fbConnectBtn.PostStateMachineEvent("noSoundHover");
        }

        // id="FbConnectBtn" states
        public void FbConnectBtn_YesSoundHover()
        {
            _fbConnectBtn.PostStateMachineEvent("yesSoundHover");
        }

        // id="FbConnectBtn" states
        public void FbConnectBtn_Up()
        {
            _fbConnectBtn.PostStateMachineEvent("up");
        }

        // id="BtnCoins" states
        public void BtnCoins_NoSoundHover()
        {
            _btnCoins.PostStateMachineEvent("noSoundHover");
        }

        // id="BtnCoins" states
        public void BtnCoins_YesSoundHover()
        {
            _btnCoins.PostStateMachineEvent("yesSoundHover");
        }

        // id="BtnCoins" states
        public void BtnCoins_Up()
        {
            // up is also the event EnableSendButton posts for Coins.
            _btnCoins.PostStateMachineEvent("up");
        }

        // id="BtnCoins" states
        public void BtnCoins_Dis()
        {
            // dis is the event DisableSendButton posts for Coins. The button's Clicked handler
            // stays attached in this class whatever state the button is in.
            _btnCoins.PostStateMachineEvent("dis");
        }

        // states
        public void CoinstimerContainer_Default()
        {
            // default is the event HideSendTimer posts for Coins, and show in the next method is
            // the event ShowSendTimer posts.
            _coinstimerContainer.PostStateMachineEvent("default");
        }

        // states
        public void CoinstimerContainer_Show()
        {
            _coinstimerContainer.PostStateMachineEvent("show");
        }

        // id="BtnSloto" states
        public void BtnSloto_NoSoundHover()
        {
            // The BtnSloto methods mirror the BtnCoins ones and are reached through
            // InboxSendButtonType.SlotoCards.
            _btnSloto.PostStateMachineEvent("noSoundHover");
        }

        // id="BtnSloto" states
        public void BtnSloto_YesSoundHover()
        {
            _btnSloto.PostStateMachineEvent("yesSoundHover");
        }

        // id="BtnSloto" states
        public void BtnSloto_Up()
        {
            // EnableSendButton posts this up event for SlotoCards.
            _btnSloto.PostStateMachineEvent("up");
        }

        // id="BtnSloto" states
        public void BtnSloto_Dis()
        {
            // DisableSendButton posts this dis event for SlotoCards.
            _btnSloto.PostStateMachineEvent("dis");
        }

        // states
        public void SlototimerContainer_Default()
        {
            // HideSendTimer posts this default event for SlotoCards, and ShowSendTimer posts the
            // show in the next method.
            _slototimerContainer.PostStateMachineEvent("default");
        }

        // states
        public void SlototimerContainer_Show()
        {
            _slototimerContainer.PostStateMachineEvent("show");
        }

        // id="sendBtn" states
        public void SendBtn_NoSoundHover()
        {
            // The sendBtn methods have no dis counterpart. Hiding the button goes through
            // HideSendPageButton and its Hidden flag instead.
            _sendBtn.PostStateMachineEvent("noSoundHover");
        }

        // id="sendBtn" states
        public void SendBtn_YesSoundHover()
        {
            _sendBtn.PostStateMachineEvent("yesSoundHover");
        }

        // id="sendBtn" states
        public void SendBtn_Up()
        {
            // ShowCollectPage and ShowSendPage do not call this; they change the page through
            // _page only.
            _sendBtn.PostStateMachineEvent("up");
        }

        // id="BtnMystery" states
        public void BtnMystery_NoSoundHover()
        {
            // BtnMystery is the button reached through InboxSendButtonType.MysteryBox.
            _btnMystery.PostStateMachineEvent("noSoundHover");
        }

        // id="BtnMystery" states
        public void BtnMystery_YesSoundHover()
        {
            _btnMystery.PostStateMachineEvent("yesSoundHover");
        }

        // id="BtnMystery" states
        public void BtnMystery_Up()
        {
            // EnableSendButton posts this up event for MysteryBox.
            _btnMystery.PostStateMachineEvent("up");
        }

        // id="BtnMystery" states
        public void BtnMystery_Dis()
        {
            // DisableSendButton posts this dis event for MysteryBox.
            _btnMystery.PostStateMachineEvent("dis");
        }

        // states
        public void MysterytimerContainer_Default()
        {
            // HideSendTimer posts this default event for MysteryBox, and ShowSendTimer posts the
            // show in the next method.
            _mysterytimerContainer.PostStateMachineEvent("default");
        }

        // states
        public void MysterytimerContainer_Show()
        {
            _mysterytimerContainer.PostStateMachineEvent("show");
        }

        // id="collectBtn" states
        public void CollectBtn_NoSoundHover()
        {
            // Like sendBtn, collectBtn has only hover and up events.
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }

        // id="collectBtn" states
        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }

        // id="collectBtn" states
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Lookups run parent first: each FindById is called on a field assigned earlier in
            // this method. For example, _coins comes before _btnCoins, _btnCoins before
            // _btnCoinstexts, and _btnCoinstexts before the coinsPerDayTxt variants. Moving a line
            // above the one that fills its parent would call FindById on a field that is still
            // null.
            _page = _sceneObject.FindById<ControlNode>("Page");
            _scrollContainer = _page.FindById<ContainerNode>("scrollContainer");
            _coins = _page.FindById<ContainerNode>("coins");
            _sloto = _page.FindById<ContainerNode>("sloto");
            _txtCollectActive = _page.FindById<BitmapTextNode>("txtCollectActive");
            _txtSendActive = _page.FindById<BitmapTextNode>("txtSendActive");
            _sendBtn = _page.FindById<ButtonNode>("sendBtn");
            _line1 = _page.FindById<ContainerNode>("line1");
            _line0 = _page.FindById<ContainerNode>("line0");
            _mystery = _page.FindById<ContainerNode>("mystery");
            _collectBtn = _page.FindById<ButtonNode>("collectBtn");
            // The FbConnect and no-gifts nodes and BtnCoins are searched under _coins rather than
            // _page.
            _fbConnectBtn = _coins.FindById<ButtonNode>("FbConnectBtn");
            _fbConnectTxt = _coins.FindById<ContainerNode>("FbConnectTxt");
            _noGiftsTxt = _coins.FindById<ContainerNode>("NoGiftsTxt");
            _btnCoins = _coins.FindById<ButtonNode>("BtnCoins");
            // The scroll bar is searched under _sloto, not under _scrollContainer.
            _scrollBar = _sloto.FindById<SpriteScrollBarNode>("scrollBar");
            _btnSloto = _sloto.FindById<ButtonNode>("BtnSloto");
            // _txtSend and _txtCollect are each searched inside their own button.
            _txtSend = _sendBtn.FindById<BitmapTextNode>("txtSend");
            _line1InnerItem = _line1.FindById<BitmapTextNode>("line1InnerItem");
            _line0InnerItem = _line0.FindById<BitmapTextNode>("line0InnerItem");
            _btnMystery = _mystery.FindById<ButtonNode>("BtnMystery");
            _txtCollect = _collectBtn.FindById<BitmapTextNode>("txtCollect");
            // The id timerContainer is looked up three times, each under a different parent. The
            // parent is the only thing in this code that tells the three fields apart.
            _coinstimerContainer = _coins.FindById<ControlNode>("timerContainer");
            _slototimerContainer = _sloto.FindById<ControlNode>("timerContainer");
            _mysterytimerContainer = _mystery.FindById<ControlNode>("timerContainer");
            // The id texts is also reused: under _line1 and _line0 here, and under the three send
            // buttons further down.
            _line1texts = _line1.FindById<ContainerNode>("texts");
            _line0texts = _line0.FindById<ContainerNode>("texts");
            // Both FbConnect button texts come from inside the button. _txtFbPlayWithFriends is
            // requested as MultilineBitmapTextNode.
            _txtFbconnect = _fbConnectBtn.FindById<BitmapTextNode>("txtFbconnect");
            _txtFbPlayWithFriends = _fbConnectBtn.FindById<MultilineBitmapTextNode>("txtFbPlayWithFriends");
            _txtWantMore = _fbConnectTxt.FindById<BitmapTextNode>("txtWantMore");
            _txtNoGifts = _noGiftsTxt.FindById<BitmapTextNode>("txtNoGifts");
            _txtFreeCoins = _btnCoins.FindById<BitmapTextNode>("txtFreeCoins");
            // coinsPerDayTxt and txtFreeCoins come from inside BtnCoins, just as cardsPerDayTxt
            // and txtSlotoCards come from inside BtnSloto.
            _coinsPerDayTxt = _btnCoins.FindById<BitmapTextNode>("coinsPerDayTxt");
            _txtSlotoCards = _btnSloto.FindById<BitmapTextNode>("txtSlotoCards");
            _cardsPerDayTxt = _btnSloto.FindById<BitmapTextNode>("cardsPerDayTxt");
            // Every line1InnerItem_ node is searched under _line1texts with an id equal to its
            // field name minus the leading underscore. That keeps the field list, this block and
            // the property list easy to keep in step.
            _line1InnerItem_sentYouCoins = _line1texts.FindById<BitmapTextNode>("line1InnerItem_sentYouCoins");
            _line1InnerItem_cads_one = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cads_one");
            _line1InnerItem_cads_other = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cads_other");
            _line1InnerItem_cads_many = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cads_many");
            _line1InnerItem_cads_few = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cads_few");
            _line1InnerItem_cads_two = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cads_two");
            _line1InnerItem_cads_zero = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cads_zero");
            _line1InnerItem_sentYouMysteryGift = _line1texts.FindById<BitmapTextNode>("line1InnerItem_sentYouMysteryGift");
            _line1InnerItem_giftCardsText = _line1texts.FindById<BitmapTextNode>("line1InnerItem_giftCardsText");
            _line1InnerItem_promoCode = _line1texts.FindById<BitmapTextNode>("line1InnerItem_promoCode");
            _line1InnerItem_coinsNoEMark = _line1texts.FindById<BitmapTextNode>("line1InnerItem_coinsNoEMark");
            _line1InnerItem_dailyMissionsBunchOfPrizes = _line1texts.FindById<BitmapTextNode>("line1InnerItem_dailyMissionsBunchOfPrizes");
            _line1InnerItem_coinsAndMore = _line1texts.FindById<BitmapTextNode>("line1InnerItem_coinsAndMore");
            _line1InnerItem_sentYouGems = _line1texts.FindById<BitmapTextNode>("line1InnerItem_sentYouGems");
            _line1InnerItem_miniGames = _line1texts.FindById<BitmapTextNode>("line1InnerItem_miniGames");
            _line1InnerItem_BlastGameExtraPicksCompensation = _line1texts.FindById<BitmapTextNode>("line1InnerItem_BlastGameExtraPicksCompensation");
            _line1InnerItem_slotoBucksCompensation = _line1texts.FindById<BitmapTextNode>("line1InnerItem_slotoBucksCompensation");
            _line1InnerItem_blastGameRecoveryGiftCoins = _line1texts.FindById<BitmapTextNode>("line1InnerItem_blastGameRecoveryGiftCoins");
            _line1InnerItem_blastGameRecoveryGiftSlotoCards = _line1texts.FindById<BitmapTextNode>("line1InnerItem_blastGameRecoveryGiftSlotoCards");
            _line1InnerItem_pachinkoRewardPlay = _line1texts.FindById<BitmapTextNode>("line1InnerItem_pachinkoRewardPlay");
            _line1InnerItem_stampCardsGCPBonusDescription = _line1texts.FindById<BitmapTextNode>("line1InnerItem_stampCardsGCPBonusDescription");
            _line1InnerItem_leprechaunBonus = _line1texts.FindById<BitmapTextNode>("line1InnerItem_leprechaunBonus");
            _line1InnerItem_rewardedVideosBonus = _line1texts.FindById<BitmapTextNode>("line1InnerItem_rewardedVideosBonus");
            _line1InnerItem_cashbackGoldenBonusReward = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cashbackGoldenBonusReward");
            _line1InnerItem_GCPSlotoClansTrade = _line1texts.FindById<BitmapTextNode>("line1InnerItem_GCPSlotoClansTrade");
            _line1InnerItem_GCPSlotoClansChallengesCoinsReward = _line1texts.FindById<BitmapTextNode>("line1InnerItem_GCPSlotoClansChallengesCoinsReward");
            _line1InnerItem_GCPSlotoClansChallengesMidReward = _line1texts.FindById<BitmapTextNode>("line1InnerItem_GCPSlotoClansChallengesMidReward");
            _line1InnerItem_GCPSlotoClansChallengesFinalReward = _line1texts.FindById<BitmapTextNode>("line1InnerItem_GCPSlotoClansChallengesFinalReward");
            _line1InnerItem_socialBonusRewardCoins = _line1texts.FindById<BitmapTextNode>("line1InnerItem_socialBonusRewardCoins");
            _line1InnerItem_youGotCoins = _line1texts.FindById<BitmapTextNode>("line1InnerItem_youGotCoins");
            _line1InnerItem_trophiesInboxSubTitleSpins = _line1texts.FindById<BitmapTextNode>("line1InnerItem_trophiesInboxSubTitleSpins");
            _line1InnerItem_trophiesInboxSubTitleDefault = _line1texts.FindById<BitmapTextNode>("line1InnerItem_trophiesInboxSubTitleDefault");
            _line1InnerItem_silverLionTapGame = _line1texts.FindById<BitmapTextNode>("line1InnerItem_silverLionTapGame");
            _line1InnerItem_youGotSlotoBucks = _line1texts.FindById<BitmapTextNode>("line1InnerItem_youGotSlotoBucks");
            _line1InnerItem_mysteryGiftRecovered = _line1texts.FindById<BitmapTextNode>("line1InnerItem_mysteryGiftRecovered");
            _line1InnerItem_cashbackPromoBonusGCP = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cashbackPromoBonusGCP");
            _line1InnerItem_cashbackInitialBonusGCP = _line1texts.FindById<BitmapTextNode>("line1InnerItem_cashbackInitialBonusGCP");
            _line1InnerItem_auctionsCoinsRecoveryReward = _line1texts.FindById<BitmapTextNode>("line1InnerItem_auctionsCoinsRecoveryReward");
            _line1InnerItem_there = _line1texts.FindById<BitmapTextNode>("line1InnerItem_there");
            _line1InnerItem_pachinkoReward = _line1texts.FindById<BitmapTextNode>("line1InnerItem_pachinkoReward");
            _line1InnerItem_numGems_one = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numGems_one");
            _line1InnerItem_numGems_other = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numGems_other");
            _line1InnerItem_numGems_many = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numGems_many");
            _line1InnerItem_numGems_few = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numGems_few");
            _line1InnerItem_numGems_two = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numGems_two");
            _line1InnerItem_numGems_zero = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numGems_zero");
            _line1InnerItem_slotoCards = _line1texts.FindById<BitmapTextNode>("line1InnerItem_slotoCards");
            _line1InnerItem_pachinkoRewardWildCard = _line1texts.FindById<BitmapTextNode>("line1InnerItem_pachinkoRewardWildCard");
            _line1InnerItem_pachinkoRewardPiggy = _line1texts.FindById<BitmapTextNode>("line1InnerItem_pachinkoRewardPiggy");
            _line1InnerItem_pachinkoRewardSicBo = _line1texts.FindById<BitmapTextNode>("line1InnerItem_pachinkoRewardSicBo");
            _line1InnerItem_pachinkoRewardMfe = _line1texts.FindById<BitmapTextNode>("line1InnerItem_pachinkoRewardMfe");
            _line1InnerItem_pachinkoRewardMfeCommon = _line1texts.FindById<BitmapTextNode>("line1InnerItem_pachinkoRewardMfeCommon");
            _line1InnerItem_pachinkoRewardLionMiniGame = _line1texts.FindById<BitmapTextNode>("line1InnerItem_pachinkoRewardLionMiniGame");
            _line1InnerItem_dailyMissionsLevelBoomBoosterDuration = _line1texts.FindById<BitmapTextNode>("line1InnerItem_dailyMissionsLevelBoomBoosterDuration");
            _line1InnerItem_dailyMissionsStarDiceBoosterDuration = _line1texts.FindById<BitmapTextNode>("line1InnerItem_dailyMissionsStarDiceBoosterDuration");
            _line1InnerItem_dailyMissionsMegaBonanzaBoosterDuration = _line1texts.FindById<BitmapTextNode>("line1InnerItem_dailyMissionsMegaBonanzaBoosterDuration");
            _line1InnerItem_gameMania = _line1texts.FindById<BitmapTextNode>("line1InnerItem_gameMania");
            _line1InnerItem_dailyMissionsRewardGameManiaFor = _line1texts.FindById<BitmapTextNode>("line1InnerItem_dailyMissionsRewardGameManiaFor");
            _line1InnerItem_slotoCardsBingoBonusBingo = _line1texts.FindById<BitmapTextNode>("line1InnerItem_slotoCardsBingoBonusBingo");
            _line1InnerItem_slotoCardsBingoBonusTotalBingo = _line1texts.FindById<BitmapTextNode>("line1InnerItem_slotoCardsBingoBonusTotalBingo");
            _line1InnerItem_slotoCardsBingoBonusGoldenBingo = _line1texts.FindById<BitmapTextNode>("line1InnerItem_slotoCardsBingoBonusGoldenBingo");
            _line1InnerItem_whammy_default = _line1texts.FindById<BitmapTextNode>("line1InnerItem_whammy_default");
            _line1InnerItem_whammy_gems = _line1texts.FindById<BitmapTextNode>("line1InnerItem_whammy_gems");
            _line1InnerItem_whammy_coins = _line1texts.FindById<BitmapTextNode>("line1InnerItem_whammy_coins");
            _line1InnerItem_numCoins_one = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numCoins_one");
            _line1InnerItem_numCoins_other = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numCoins_other");
            _line1InnerItem_numCoins_many = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numCoins_many");
            _line1InnerItem_numCoins_few = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numCoins_few");
            _line1InnerItem_numCoins_two = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numCoins_two");
            _line1InnerItem_numCoins_zero = _line1texts.FindById<BitmapTextNode>("line1InnerItem_numCoins_zero");
            _line1InnerItem_casinoGuardSlotoCards = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuardSlotoCards");
            _line1InnerItem_casinoGuardGoldCards = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuardGoldCards");
            _line1InnerItem_casinoGuardGameMania = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuardGameMania");
            _line1InnerItem_casinoGuardGameManiaEmpty = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuardGameManiaEmpty");
            _line1InnerItem_casinoGuardMegaBonanza = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuardMegaBonanza");
            _line1InnerItem_casinoGuardStarDice = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuardStarDice");
            _line1InnerItem_casinoGuardLevelBoom = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuardLevelBoom");
            // The casinoGuard plural nodes follow the same naming rule: four families of six, each
            // id equal to its field name.
            _line1InnerItem_casinoGuard_numGems_zero = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numGems_zero");
            _line1InnerItem_casinoGuard_numGems_one = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numGems_one");
            _line1InnerItem_casinoGuard_numGems_two = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numGems_two");
            _line1InnerItem_casinoGuard_numGems_many = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numGems_many");
            _line1InnerItem_casinoGuard_numGems_few = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numGems_few");
            _line1InnerItem_casinoGuard_numGems_other = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numGems_other");
            _line1InnerItem_casinoGuard_numHits_zero = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numHits_zero");
            _line1InnerItem_casinoGuard_numHits_one = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numHits_one");
            _line1InnerItem_casinoGuard_numHits_two = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numHits_two");
            _line1InnerItem_casinoGuard_numHits_many = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numHits_many");
            _line1InnerItem_casinoGuard_numHits_few = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numHits_few");
            _line1InnerItem_casinoGuard_numHits_other = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numHits_other");
            _line1InnerItem_casinoGuard_numExtraPicks_zero = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numExtraPicks_zero");
            _line1InnerItem_casinoGuard_numExtraPicks_one = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numExtraPicks_one");
            _line1InnerItem_casinoGuard_numExtraPicks_two = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numExtraPicks_two");
            _line1InnerItem_casinoGuard_numExtraPicks_many = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numExtraPicks_many");
            _line1InnerItem_casinoGuard_numExtraPicks_few = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numExtraPicks_few");
            _line1InnerItem_casinoGuard_numExtraPicks_other = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numExtraPicks_other");
            _line1InnerItem_casinoGuard_numCoins_zero = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numCoins_zero");
            _line1InnerItem_casinoGuard_numCoins_one = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numCoins_one");
            _line1InnerItem_casinoGuard_numCoins_two = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numCoins_two");
            _line1InnerItem_casinoGuard_numCoins_many = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numCoins_many");
            _line1InnerItem_casinoGuard_numCoins_few = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numCoins_few");
            _line1InnerItem_casinoGuard_numCoins_other = _line1texts.FindById<BitmapTextNode>("line1InnerItem_casinoGuard_numCoins_other");
            _line1InnerItem_XHunt = _line1texts.FindById<BitmapTextNode>("line1InnerItem_XHunt");
            _line1InnerItem_XHunt_progressStep = _line1texts.FindById<BitmapTextNode>("line1InnerItem_XHunt_progressStep");
            _line1InnerItem_XHunt_SlotoCards = _line1texts.FindById<BitmapTextNode>("line1InnerItem_XHunt_SlotoCards");
            _line1InnerItem_ShinyShow = _line1texts.FindById<BitmapTextNode>("line1InnerItem_ShinyShow");
            _line1InnerItem_QuestSaga = _line1texts.FindById<BitmapTextNode>("line1InnerItem_QuestSaga");
            // The line0 nodes follow the same rule under _line0texts: each id is the field name
            // without the underscore.
            _line0InnerItem_cashbackInitialBonusGCP = _line0texts.FindById<BitmapTextNode>("line0InnerItem_cashbackInitialBonusGCP");
            _line0InnerItem_cashbackPromoBonusGCP = _line0texts.FindById<BitmapTextNode>("line0InnerItem_cashbackPromoBonusGCP");
            _line0InnerItem_cashbackBonusGCP = _line0texts.FindById<BitmapTextNode>("line0InnerItem_cashbackBonusGCP");
            _line0InnerItem_giftLucy = _line0texts.FindById<BitmapTextNode>("line0InnerItem_giftLucy");
            _line0InnerItem_contestPrizeGift = _line0texts.FindById<BitmapTextNode>("line0InnerItem_contestPrizeGift");
            _line0InnerItem_slotomaniaTeam = _line0texts.FindById<BitmapTextNode>("line0InnerItem_slotomaniaTeam");
            _line0InnerItem_miniGames = _line0texts.FindById<BitmapTextNode>("line0InnerItem_miniGames");
            _line0InnerItem_blastGameRecoveryGiftJackpot = _line0texts.FindById<BitmapTextNode>("line0InnerItem_blastGameRecoveryGiftJackpot");
            _line0InnerItem_blastGameRecoveryGiftName = _line0texts.FindById<BitmapTextNode>("line0InnerItem_blastGameRecoveryGiftName");
            _line0InnerItem_pachinkoClassic = _line0texts.FindById<BitmapTextNode>("line0InnerItem_pachinkoClassic");
            _line0InnerItem_pachinkoHeat = _line0texts.FindById<BitmapTextNode>("line0InnerItem_pachinkoHeat");
            _line0InnerItem_mysteryGiftRecoveryBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_mysteryGiftRecoveryBonus");
            _line0InnerItem_stampCardsGCPBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_stampCardsGCPBonus");
            _line0InnerItem_dailyMissionsGiftName = _line0texts.FindById<BitmapTextNode>("line0InnerItem_dailyMissionsGiftName");
            _line0InnerItem_superDashGiftName = _line0texts.FindById<BitmapTextNode>("line0InnerItem_superDashGiftName");
            _line0InnerItem_dashBarGiftName = _line0texts.FindById<BitmapTextNode>("line0InnerItem_dashBarGiftName");
            _line0InnerItem_leprechaunBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_leprechaunBonus");
            _line0InnerItem_rewardedVideo = _line0texts.FindById<BitmapTextNode>("line0InnerItem_rewardedVideo");
            _line0InnerItem_cashbackGoldenBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_cashbackGoldenBonus");
            _line0InnerItem_slotoCardsBingoBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_slotoCardsBingoBonus");
            _line0InnerItem_GCPSlotoClansBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_GCPSlotoClansBonus");
            _line0InnerItem_GCPSlotoClansTrade = _line0texts.FindById<BitmapTextNode>("line0InnerItem_GCPSlotoClansTrade");
            _line0InnerItem_GCPSlotoClansChallenges = _line0texts.FindById<BitmapTextNode>("line0InnerItem_GCPSlotoClansChallenges");
            _line0InnerItem_slotoClansTournaments = _line0texts.FindById<BitmapTextNode>("line0InnerItem_slotoClansTournaments");
            _line0InnerItem_auctions = _line0texts.FindById<BitmapTextNode>("line0InnerItem_auctions");
            _line0InnerItem_auctionsRewardSkuText = _line0texts.FindById<BitmapTextNode>("line0InnerItem_auctionsRewardSkuText");
            _line0InnerItem_pachinkoRewardSkuText = _line0texts.FindById<BitmapTextNode>("line0InnerItem_pachinkoRewardSkuText");
            _line0InnerItem_rubyVsPearlSocialBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_rubyVsPearlSocialBonus");
            _line0InnerItem_SlotoBossSocialBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_SlotoBossSocialBonus");
            _line0InnerItem_molezillaSocialBonus = _line0texts.FindById<BitmapTextNode>("line0InnerItem_molezillaSocialBonus");
            _line0InnerItem_trophies = _line0texts.FindById<BitmapTextNode>("line0InnerItem_trophies");
            _line0InnerItem_starDiceBoosterPrize = _line0texts.FindById<BitmapTextNode>("line0InnerItem_starDiceBoosterPrize");
            _line0InnerItem_goldenSpinPrize = _line0texts.FindById<BitmapTextNode>("line0InnerItem_goldenSpinPrize");
            _line0InnerItem_lottoBonusPremiumPrize = _line0texts.FindById<BitmapTextNode>("line0InnerItem_lottoBonusPremiumPrize");
            _line0InnerItem_silverLionTapGame = _line0texts.FindById<BitmapTextNode>("line0InnerItem_silverLionTapGame");
            _line0InnerItem_slotoBucksRewardName = _line0texts.FindById<BitmapTextNode>("line0InnerItem_slotoBucksRewardName");
            _line0InnerItem_mysteryGiftFeatureName = _line0texts.FindById<BitmapTextNode>("line0InnerItem_mysteryGiftFeatureName");
            _line0InnerItem_coins_one = _line0texts.FindById<BitmapTextNode>("line0InnerItem_coins_one");
            _line0InnerItem_coins_other = _line0texts.FindById<BitmapTextNode>("line0InnerItem_coins_other");
            _line0InnerItem_coins_many = _line0texts.FindById<BitmapTextNode>("line0InnerItem_coins_many");
            _line0InnerItem_coins_few = _line0texts.FindById<BitmapTextNode>("line0InnerItem_coins_few");
            _line0InnerItem_coins_two = _line0texts.FindById<BitmapTextNode>("line0InnerItem_coins_two");
            _line0InnerItem_coins_zero = _line0texts.FindById<BitmapTextNode>("line0InnerItem_coins_zero");
            _line0InnerItem_whammy = _line0texts.FindById<BitmapTextNode>("line0InnerItem_whammy");
            _line0InnerItem_welcomeGift = _line0texts.FindById<BitmapTextNode>("line0InnerItem_welcomeGift");
            _line0InnerItem_casinoGuard = _line0texts.FindById<BitmapTextNode>("line0InnerItem_casinoGuard");
            _line0InnerItem_XHunt = _line0texts.FindById<BitmapTextNode>("line0InnerItem_XHunt");
            _line0InnerItem_ShinyShow = _line0texts.FindById<BitmapTextNode>("line0InnerItem_ShinyShow");
            _line0InnerItem_QuestSaga = _line0texts.FindById<BitmapTextNode>("line0InnerItem_QuestSaga");
            // The mystery button's text and subtitle are looked up here, after the line nodes.
            // _btnMystery was already assigned further up, so the order still keeps parents first.
            _txtMysteryGift = _btnMystery.FindById<BitmapTextNode>("txtMysteryGift");
            _mysteryPerDayTxt = _btnMystery.FindById<BitmapTextNode>("mysteryPerDayTxt");
            // Each send button's texts container is found before the per-day variants inside it.
            _btnCoinstexts = _btnCoins.FindById<ContainerNode>("texts");
            _btnSlototexts = _btnSloto.FindById<ContainerNode>("texts");
            _btnMysterytexts = _btnMystery.FindById<ContainerNode>("texts");
            // The timer text nodes reuse the ids timerTxt and txtSendIn in all three containers.
            // The field names join container and id, as in _coinstimerContainertimerTxt.
            _coinstimerContainertimerTxt = _coinstimerContainer.FindById<BitmapTextNode>("timerTxt");
            _slototimerContainertimerTxt = _slototimerContainer.FindById<BitmapTextNode>("timerTxt");
            _mysterytimerContainertimerTxt = _mysterytimerContainer.FindById<BitmapTextNode>("timerTxt");
            _coinstimerContainertxtSendIn = _coinstimerContainer.FindById<BitmapTextNode>("txtSendIn");
            _slototimerContainertxtSendIn = _slototimerContainer.FindById<BitmapTextNode>("txtSendIn");
            _mysterytimerContainertxtSendIn = _mysterytimerContainer.FindById<BitmapTextNode>("txtSendIn");
            // The counter nodes reuse counterSlash, counterLimit and counterAlredySend under
            // BtnSloto and BtnMystery; none are looked up under BtnCoins.
            _btnSlotocounterSlash = _btnSloto.FindById<BitmapTextNode>("counterSlash");
            _btnMysterycounterSlash = _btnMystery.FindById<BitmapTextNode>("counterSlash");
            _btnSlotocounterLimit = _btnSloto.FindById<BitmapTextNode>("counterLimit");
            _btnMysterycounterLimit = _btnMystery.FindById<BitmapTextNode>("counterLimit");
            _btnSlotocounterAlredySend = _btnSloto.FindById<BitmapTextNode>("counterAlredySend");
            _btnMysterycounterAlredySend = _btnMystery.FindById<BitmapTextNode>("counterAlredySend");
            // Variant ids carry their button prefix, so coinsPerDayTxt_sentLimit,
            // cardsPerDayTxt_sendLimit and mysteryPerDayTxt_sendLimit are searched by those exact
            // names.
            _coinsPerDayTxt_outOfTradable = _btnCoinstexts.FindById<BitmapTextNode>("coinsPerDayTxt_outOfTradable");
            _coinsPerDayTxt_noFriends = _btnCoinstexts.FindById<BitmapTextNode>("coinsPerDayTxt_noFriends");
            _coinsPerDayTxt_sentLimit = _btnCoinstexts.FindById<BitmapTextNode>("coinsPerDayTxt_sentLimit");
            _coinsPerDayTxt_default = _btnCoinstexts.FindById<BitmapTextNode>("coinsPerDayTxt_default");
            _cardsPerDayTxt_outOfTradable = _btnSlototexts.FindById<BitmapTextNode>("cardsPerDayTxt_outOfTradable");
            _cardsPerDayTxt_noFriends = _btnSlototexts.FindById<BitmapTextNode>("cardsPerDayTxt_noFriends");
            _cardsPerDayTxt_sendLimit = _btnSlototexts.FindById<BitmapTextNode>("cardsPerDayTxt_sendLimit");
            _cardsPerDayTxt_default = _btnSlototexts.FindById<BitmapTextNode>("cardsPerDayTxt_default");
            // The mystery variants are searched under _btnMysterytexts, which is assigned in the
            // texts group just above.
            _mysteryPerDayTxt_outOfTradable = _btnMysterytexts.FindById<BitmapTextNode>("mysteryPerDayTxt_outOfTradable");
            _mysteryPerDayTxt_noFriends = _btnMysterytexts.FindById<BitmapTextNode>("mysteryPerDayTxt_noFriends");
            _mysteryPerDayTxt_sendLimit = _btnMysterytexts.FindById<BitmapTextNode>("mysteryPerDayTxt_sendLimit");
            _mysteryPerDayTxt_default = _btnMysterytexts.FindById<BitmapTextNode>("mysteryPerDayTxt_default");

            // Called after every field is assigned, so whatever the base step does can already see
            // them.
            base.InitializeComponents();
        }

        /// <summary>
        /// These properties are expression-bodied and read their node through
        /// TextHelpers.GetVisualText each time they are accessed. Nothing is cached, so a change to
        /// a node's text shows in the next read. SetDefaultSubtitleText uses the three Default
        /// ones.
        /// </summary>
        public string CoinsPerDayTxtOutOfTradableText => TextHelpers.GetVisualText(_coinsPerDayTxt_outOfTradable);
        public string CoinsPerDayTxtNoFriendsText => TextHelpers.GetVisualText(_coinsPerDayTxt_noFriends);
        public string CoinsPerDayTxtSentLimitText => TextHelpers.GetVisualText(_coinsPerDayTxt_sentLimit);
        public string CoinsPerDayTxtDefaultText => TextHelpers.GetVisualText(_coinsPerDayTxt_default);
        public string CardsPerDayTxtOutOfTradableText => TextHelpers.GetVisualText(_cardsPerDayTxt_outOfTradable);
        public string CardsPerDayTxtNoFriendsText => TextHelpers.GetVisualText(_cardsPerDayTxt_noFriends);
        public string CardsPerDayTxtSendLimitText => TextHelpers.GetVisualText(_cardsPerDayTxt_sendLimit);
        public string CardsPerDayTxtDefaultText => TextHelpers.GetVisualText(_cardsPerDayTxt_default);
        /// <summary>
        /// The Line1InnerItem...Text properties follow the field order of the line1 block and read
        /// one node each. For example, line1InnerItem_cads_one is read by
        /// Line1InnerItemCadsOneText.
        /// </summary>
        public string Line1InnerItemSentYouCoinsText => TextHelpers.GetVisualText(_line1InnerItem_sentYouCoins);
        public string Line1InnerItemCadsOneText => TextHelpers.GetVisualText(_line1InnerItem_cads_one);
        public string Line1InnerItemCadsOtherText => TextHelpers.GetVisualText(_line1InnerItem_cads_other);
        public string Line1InnerItemCadsManyText => TextHelpers.GetVisualText(_line1InnerItem_cads_many);
        public string Line1InnerItemCadsFewText => TextHelpers.GetVisualText(_line1InnerItem_cads_few);
        public string Line1InnerItemCadsTwoText => TextHelpers.GetVisualText(_line1InnerItem_cads_two);
        public string Line1InnerItemCadsZeroText => TextHelpers.GetVisualText(_line1InnerItem_cads_zero);
        public string Line1InnerItemSentYouMysteryGiftText => TextHelpers.GetVisualText(_line1InnerItem_sentYouMysteryGift);
        public string Line1InnerItemGiftCardsTextText => TextHelpers.GetVisualText(_line1InnerItem_giftCardsText);
        public string Line1InnerItemPromoCodeText => TextHelpers.GetVisualText(_line1InnerItem_promoCode);
        public string Line1InnerItemCoinsNoEMarkText => TextHelpers.GetVisualText(_line1InnerItem_coinsNoEMark);
        public string Line1InnerItemDailyMissionsBunchOfPrizesText => TextHelpers.GetVisualText(_line1InnerItem_dailyMissionsBunchOfPrizes);
        public string Line1InnerItemCoinsAndMoreText => TextHelpers.GetVisualText(_line1InnerItem_coinsAndMore);
        public string Line1InnerItemSentYouGemsText => TextHelpers.GetVisualText(_line1InnerItem_sentYouGems);
        public string Line1InnerItemMiniGamesText => TextHelpers.GetVisualText(_line1InnerItem_miniGames);
        public string Line1InnerItemBlastGameExtraPicksCompensationText => TextHelpers.GetVisualText(_line1InnerItem_BlastGameExtraPicksCompensation);
        public string Line1InnerItemSlotoBucksCompensationText => TextHelpers.GetVisualText(_line1InnerItem_slotoBucksCompensation);
        public string Line1InnerItemBlastGameRecoveryGiftCoinsText => TextHelpers.GetVisualText(_line1InnerItem_blastGameRecoveryGiftCoins);
        public string Line1InnerItemBlastGameRecoveryGiftSlotoCardsText => TextHelpers.GetVisualText(_line1InnerItem_blastGameRecoveryGiftSlotoCards);
        public string Line1InnerItemPachinkoRewardPlayText => TextHelpers.GetVisualText(_line1InnerItem_pachinkoRewardPlay);
        public string Line1InnerItemStampCardsGCPBonusDescriptionText => TextHelpers.GetVisualText(_line1InnerItem_stampCardsGCPBonusDescription);
        public string Line1InnerItemLeprechaunBonusText => TextHelpers.GetVisualText(_line1InnerItem_leprechaunBonus);
        public string Line1InnerItemRewardedVideosBonusText => TextHelpers.GetVisualText(_line1InnerItem_rewardedVideosBonus);
        public string Line1InnerItemCashbackGoldenBonusRewardText => TextHelpers.GetVisualText(_line1InnerItem_cashbackGoldenBonusReward);
        public string Line1InnerItemGCPSlotoClansTradeText => TextHelpers.GetVisualText(_line1InnerItem_GCPSlotoClansTrade);
        public string Line1InnerItemGCPSlotoClansChallengesCoinsRewardText => TextHelpers.GetVisualText(_line1InnerItem_GCPSlotoClansChallengesCoinsReward);
        public string Line1InnerItemGCPSlotoClansChallengesMidRewardText => TextHelpers.GetVisualText(_line1InnerItem_GCPSlotoClansChallengesMidReward);
        public string Line1InnerItemGCPSlotoClansChallengesFinalRewardText => TextHelpers.GetVisualText(_line1InnerItem_GCPSlotoClansChallengesFinalReward);
        public string Line1InnerItemSocialBonusRewardCoinsText => TextHelpers.GetVisualText(_line1InnerItem_socialBonusRewardCoins);
        public string Line1InnerItemYouGotCoinsText => TextHelpers.GetVisualText(_line1InnerItem_youGotCoins);
        public string Line1InnerItemTrophiesInboxSubTitleSpinsText => TextHelpers.GetVisualText(_line1InnerItem_trophiesInboxSubTitleSpins);
        public string Line1InnerItemTrophiesInboxSubTitleDefaultText => TextHelpers.GetVisualText(_line1InnerItem_trophiesInboxSubTitleDefault);
        public string Line1InnerItemSilverLionTapGameText => TextHelpers.GetVisualText(_line1InnerItem_silverLionTapGame);
        public string Line1InnerItemYouGotSlotoBucksText => TextHelpers.GetVisualText(_line1InnerItem_youGotSlotoBucks);
        public string Line1InnerItemMysteryGiftRecoveredText => TextHelpers.GetVisualText(_line1InnerItem_mysteryGiftRecovered);
        public string Line1InnerItemCashbackPromoBonusGCPText => TextHelpers.GetVisualText(_line1InnerItem_cashbackPromoBonusGCP);
        public string Line1InnerItemCashbackInitialBonusGCPText => TextHelpers.GetVisualText(_line1InnerItem_cashbackInitialBonusGCP);
        public string Line1InnerItemAuctionsCoinsRecoveryRewardText => TextHelpers.GetVisualText(_line1InnerItem_auctionsCoinsRecoveryReward);
        public string Line1InnerItemThereText => TextHelpers.GetVisualText(_line1InnerItem_there);
        public string Line1InnerItemPachinkoRewardText => TextHelpers.GetVisualText(_line1InnerItem_pachinkoReward);
        /// <summary>
        /// The six NumGems properties, and the six NumCoins ones below, each map one
        /// plural-category node to its own string.
        /// </summary>
        public string Line1InnerItemNumGemsOneText => TextHelpers.GetVisualText(_line1InnerItem_numGems_one);
        public string Line1InnerItemNumGemsOtherText => TextHelpers.GetVisualText(_line1InnerItem_numGems_other);
        public string Line1InnerItemNumGemsManyText => TextHelpers.GetVisualText(_line1InnerItem_numGems_many);
        public string Line1InnerItemNumGemsFewText => TextHelpers.GetVisualText(_line1InnerItem_numGems_few);
        public string Line1InnerItemNumGemsTwoText => TextHelpers.GetVisualText(_line1InnerItem_numGems_two);
        public string Line1InnerItemNumGemsZeroText => TextHelpers.GetVisualText(_line1InnerItem_numGems_zero);
        public string Line1InnerItemSlotoCardsText => TextHelpers.GetVisualText(_line1InnerItem_slotoCards);
        public string Line1InnerItemPachinkoRewardWildCardText => TextHelpers.GetVisualText(_line1InnerItem_pachinkoRewardWildCard);
        public string Line1InnerItemPachinkoRewardPiggyText => TextHelpers.GetVisualText(_line1InnerItem_pachinkoRewardPiggy);
        public string Line1InnerItemPachinkoRewardSicBoText => TextHelpers.GetVisualText(_line1InnerItem_pachinkoRewardSicBo);
        public string Line1InnerItemPachinkoRewardMfeText => TextHelpers.GetVisualText(_line1InnerItem_pachinkoRewardMfe);
        public string Line1InnerItemPachinkoRewardMfeCommonText => TextHelpers.GetVisualText(_line1InnerItem_pachinkoRewardMfeCommon);
        public string Line1InnerItemPachinkoRewardLionMiniGameText => TextHelpers.GetVisualText(_line1InnerItem_pachinkoRewardLionMiniGame);
        public string Line1InnerItemDailyMissionsLevelBoomBoosterDurationText => TextHelpers.GetVisualText(_line1InnerItem_dailyMissionsLevelBoomBoosterDuration);
        public string Line1InnerItemDailyMissionsStarDiceBoosterDurationText => TextHelpers.GetVisualText(_line1InnerItem_dailyMissionsStarDiceBoosterDuration);
        public string Line1InnerItemDailyMissionsMegaBonanzaBoosterDurationText => TextHelpers.GetVisualText(_line1InnerItem_dailyMissionsMegaBonanzaBoosterDuration);
        public string Line1InnerItemGameManiaText => TextHelpers.GetVisualText(_line1InnerItem_gameMania);
        public string Line1InnerItemDailyMissionsRewardGameManiaForText => TextHelpers.GetVisualText(_line1InnerItem_dailyMissionsRewardGameManiaFor);
        public string Line1InnerItemSlotoCardsBingoBonusBingoText => TextHelpers.GetVisualText(_line1InnerItem_slotoCardsBingoBonusBingo);
        public string Line1InnerItemSlotoCardsBingoBonusTotalBingoText => TextHelpers.GetVisualText(_line1InnerItem_slotoCardsBingoBonusTotalBingo);
        public string Line1InnerItemSlotoCardsBingoBonusGoldenBingoText => TextHelpers.GetVisualText(_line1InnerItem_slotoCardsBingoBonusGoldenBingo);
        public string Line1InnerItemWhammyDefaultText => TextHelpers.GetVisualText(_line1InnerItem_whammy_default);
        public string Line1InnerItemWhammyGemsText => TextHelpers.GetVisualText(_line1InnerItem_whammy_gems);
        public string Line1InnerItemWhammyCoinsText => TextHelpers.GetVisualText(_line1InnerItem_whammy_coins);
        public string Line1InnerItemNumCoinsOneText => TextHelpers.GetVisualText(_line1InnerItem_numCoins_one);
        public string Line1InnerItemNumCoinsOtherText => TextHelpers.GetVisualText(_line1InnerItem_numCoins_other);
        public string Line1InnerItemNumCoinsManyText => TextHelpers.GetVisualText(_line1InnerItem_numCoins_many);
        public string Line1InnerItemNumCoinsFewText => TextHelpers.GetVisualText(_line1InnerItem_numCoins_few);
        public string Line1InnerItemNumCoinsTwoText => TextHelpers.GetVisualText(_line1InnerItem_numCoins_two);
        public string Line1InnerItemNumCoinsZeroText => TextHelpers.GetVisualText(_line1InnerItem_numCoins_zero);
        public string Line1InnerItemCasinoGuardSlotoCardsText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuardSlotoCards);
        public string Line1InnerItemCasinoGuardGoldCardsText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuardGoldCards);
        public string Line1InnerItemCasinoGuardGameManiaText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuardGameMania);
        public string Line1InnerItemCasinoGuardGameManiaEmptyText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuardGameManiaEmpty);
        public string Line1InnerItemCasinoGuardMegaBonanzaText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuardMegaBonanza);
        public string Line1InnerItemCasinoGuardStarDiceText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuardStarDice);
        public string Line1InnerItemCasinoGuardLevelBoomText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuardLevelBoom);
        /// <summary>
        /// The CasinoGuard count properties are listed zero, one, two, many, few, other, matching
        /// their fields.
        /// </summary>
        public string Line1InnerItemCasinoGuardNumGemsZeroText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numGems_zero);
        public string Line1InnerItemCasinoGuardNumGemsOneText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numGems_one);
        public string Line1InnerItemCasinoGuardNumGemsTwoText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numGems_two);
        public string Line1InnerItemCasinoGuardNumGemsManyText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numGems_many);
        public string Line1InnerItemCasinoGuardNumGemsFewText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numGems_few);
        public string Line1InnerItemCasinoGuardNumGemsOtherText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numGems_other);
        public string Line1InnerItemCasinoGuardNumHitsZeroText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numHits_zero);
        public string Line1InnerItemCasinoGuardNumHitsOneText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numHits_one);
        public string Line1InnerItemCasinoGuardNumHitsTwoText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numHits_two);
        public string Line1InnerItemCasinoGuardNumHitsManyText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numHits_many);
        public string Line1InnerItemCasinoGuardNumHitsFewText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numHits_few);
        public string Line1InnerItemCasinoGuardNumHitsOtherText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numHits_other);
        public string Line1InnerItemCasinoGuardNumExtraPicksZeroText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numExtraPicks_zero);
        public string Line1InnerItemCasinoGuardNumExtraPicksOneText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numExtraPicks_one);
        public string Line1InnerItemCasinoGuardNumExtraPicksTwoText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numExtraPicks_two);
        public string Line1InnerItemCasinoGuardNumExtraPicksManyText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numExtraPicks_many);
        public string Line1InnerItemCasinoGuardNumExtraPicksFewText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numExtraPicks_few);
        public string Line1InnerItemCasinoGuardNumExtraPicksOtherText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numExtraPicks_other);
        public string Line1InnerItemCasinoGuardNumCoinsZeroText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numCoins_zero);
        public string Line1InnerItemCasinoGuardNumCoinsOneText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numCoins_one);
        public string Line1InnerItemCasinoGuardNumCoinsTwoText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numCoins_two);
        public string Line1InnerItemCasinoGuardNumCoinsManyText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numCoins_many);
        public string Line1InnerItemCasinoGuardNumCoinsFewText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numCoins_few);
        public string Line1InnerItemCasinoGuardNumCoinsOtherText => TextHelpers.GetVisualText(_line1InnerItem_casinoGuard_numCoins_other);
        /// <summary>
        /// The three XHunt properties read separate nodes, and none of them has a Format property.
        /// </summary>
        public string Line1InnerItemXHuntText => TextHelpers.GetVisualText(_line1InnerItem_XHunt);
        public string Line1InnerItemXHuntProgressStepText => TextHelpers.GetVisualText(_line1InnerItem_XHunt_progressStep);
        public string Line1InnerItemXHuntSlotoCardsText => TextHelpers.GetVisualText(_line1InnerItem_XHunt_SlotoCards);
        public string Line1InnerItemShinyShowText => TextHelpers.GetVisualText(_line1InnerItem_ShinyShow);
        public string Line1InnerItemQuestSagaText => TextHelpers.GetVisualText(_line1InnerItem_QuestSaga);
        /// <summary>
        /// The Line0InnerItem...Text properties read the line0 nodes in field order.
        /// </summary>
        public string Line0InnerItemCashbackInitialBonusGCPText => TextHelpers.GetVisualText(_line0InnerItem_cashbackInitialBonusGCP);
        public string Line0InnerItemCashbackPromoBonusGCPText => TextHelpers.GetVisualText(_line0InnerItem_cashbackPromoBonusGCP);
        public string Line0InnerItemCashbackBonusGCPText => TextHelpers.GetVisualText(_line0InnerItem_cashbackBonusGCP);
        public string Line0InnerItemGiftLucyText => TextHelpers.GetVisualText(_line0InnerItem_giftLucy);
        public string Line0InnerItemContestPrizeGiftText => TextHelpers.GetVisualText(_line0InnerItem_contestPrizeGift);
        public string Line0InnerItemSlotomaniaTeamText => TextHelpers.GetVisualText(_line0InnerItem_slotomaniaTeam);
        public string Line0InnerItemMiniGamesText => TextHelpers.GetVisualText(_line0InnerItem_miniGames);
        public string Line0InnerItemBlastGameRecoveryGiftJackpotText => TextHelpers.GetVisualText(_line0InnerItem_blastGameRecoveryGiftJackpot);
        public string Line0InnerItemBlastGameRecoveryGiftNameText => TextHelpers.GetVisualText(_line0InnerItem_blastGameRecoveryGiftName);
        public string Line0InnerItemPachinkoClassicText => TextHelpers.GetVisualText(_line0InnerItem_pachinkoClassic);
        public string Line0InnerItemPachinkoHeatText => TextHelpers.GetVisualText(_line0InnerItem_pachinkoHeat);
        public string Line0InnerItemMysteryGiftRecoveryBonusText => TextHelpers.GetVisualText(_line0InnerItem_mysteryGiftRecoveryBonus);
        public string Line0InnerItemStampCardsGCPBonusText => TextHelpers.GetVisualText(_line0InnerItem_stampCardsGCPBonus);
        public string Line0InnerItemDailyMissionsGiftNameText => TextHelpers.GetVisualText(_line0InnerItem_dailyMissionsGiftName);
        public string Line0InnerItemSuperDashGiftNameText => TextHelpers.GetVisualText(_line0InnerItem_superDashGiftName);
        public string Line0InnerItemDashBarGiftNameText => TextHelpers.GetVisualText(_line0InnerItem_dashBarGiftName);
        public string Line0InnerItemLeprechaunBonusText => TextHelpers.GetVisualText(_line0InnerItem_leprechaunBonus);
        public string Line0InnerItemRewardedVideoText => TextHelpers.GetVisualText(_line0InnerItem_rewardedVideo);
        public string Line0InnerItemCashbackGoldenBonusText => TextHelpers.GetVisualText(_line0InnerItem_cashbackGoldenBonus);
        public string Line0InnerItemSlotoCardsBingoBonusText => TextHelpers.GetVisualText(_line0InnerItem_slotoCardsBingoBonus);
        public string Line0InnerItemGCPSlotoClansBonusText => TextHelpers.GetVisualText(_line0InnerItem_GCPSlotoClansBonus);
        public string Line0InnerItemGCPSlotoClansTradeText => TextHelpers.GetVisualText(_line0InnerItem_GCPSlotoClansTrade);
        public string Line0InnerItemGCPSlotoClansChallengesText => TextHelpers.GetVisualText(_line0InnerItem_GCPSlotoClansChallenges);
        public string Line0InnerItemSlotoClansTournamentsText => TextHelpers.GetVisualText(_line0InnerItem_slotoClansTournaments);
        public string Line0InnerItemAuctionsText => TextHelpers.GetVisualText(_line0InnerItem_auctions);
        /// <summary>
        /// Names ending in SkuTextText come from fields that already end in SkuText, with Text
        /// added by the naming pattern. Line1InnerItemGiftCardsTextText is the same case.
        /// </summary>
        public string Line0InnerItemAuctionsRewardSkuTextText => TextHelpers.GetVisualText(_line0InnerItem_auctionsRewardSkuText);
        public string Line0InnerItemPachinkoRewardSkuTextText => TextHelpers.GetVisualText(_line0InnerItem_pachinkoRewardSkuText);
        public string Line0InnerItemRubyVsPearlSocialBonusText => TextHelpers.GetVisualText(_line0InnerItem_rubyVsPearlSocialBonus);
        public string Line0InnerItemSlotoBossSocialBonusText => TextHelpers.GetVisualText(_line0InnerItem_SlotoBossSocialBonus);
        public string Line0InnerItemMolezillaSocialBonusText => TextHelpers.GetVisualText(_line0InnerItem_molezillaSocialBonus);
        public string Line0InnerItemTrophiesText => TextHelpers.GetVisualText(_line0InnerItem_trophies);
        public string Line0InnerItemStarDiceBoosterPrizeText => TextHelpers.GetVisualText(_line0InnerItem_starDiceBoosterPrize);
        public string Line0InnerItemGoldenSpinPrizeText => TextHelpers.GetVisualText(_line0InnerItem_goldenSpinPrize);
        public string Line0InnerItemLottoBonusPremiumPrizeText => TextHelpers.GetVisualText(_line0InnerItem_lottoBonusPremiumPrize);
        public string Line0InnerItemSilverLionTapGameText => TextHelpers.GetVisualText(_line0InnerItem_silverLionTapGame);
        public string Line0InnerItemSlotoBucksRewardNameText => TextHelpers.GetVisualText(_line0InnerItem_slotoBucksRewardName);
        public string Line0InnerItemMysteryGiftFeatureNameText => TextHelpers.GetVisualText(_line0InnerItem_mysteryGiftFeatureName);
        /// <summary>
        /// The line0 coins properties cover the same six plural categories as the line1 families.
        /// </summary>
        public string Line0InnerItemCoinsOneText => TextHelpers.GetVisualText(_line0InnerItem_coins_one);
        public string Line0InnerItemCoinsOtherText => TextHelpers.GetVisualText(_line0InnerItem_coins_other);
        public string Line0InnerItemCoinsManyText => TextHelpers.GetVisualText(_line0InnerItem_coins_many);
        public string Line0InnerItemCoinsFewText => TextHelpers.GetVisualText(_line0InnerItem_coins_few);
        public string Line0InnerItemCoinsTwoText => TextHelpers.GetVisualText(_line0InnerItem_coins_two);
        public string Line0InnerItemCoinsZeroText => TextHelpers.GetVisualText(_line0InnerItem_coins_zero);
        public string Line0InnerItemWhammyText => TextHelpers.GetVisualText(_line0InnerItem_whammy);
        public string Line0InnerItemWelcomeGiftText => TextHelpers.GetVisualText(_line0InnerItem_welcomeGift);
        public string Line0InnerItemCasinoGuardText => TextHelpers.GetVisualText(_line0InnerItem_casinoGuard);
        public string Line0InnerItemXHuntText => TextHelpers.GetVisualText(_line0InnerItem_XHunt);
        public string Line0InnerItemShinyShowText => TextHelpers.GetVisualText(_line0InnerItem_ShinyShow);
        public string Line0InnerItemQuestSagaText => TextHelpers.GetVisualText(_line0InnerItem_QuestSaga);

        /// <summary>
        /// The mystery per-day properties sit apart from the coins and cards ones but work the same
        /// way. MysteryPerDayTxtDefaultText is the value SetDefaultSubtitleText writes into
        /// _mysteryPerDayTxt.
        /// </summary>
        public string MysteryPerDayTxtOutOfTradableText => TextHelpers.GetVisualText(_mysteryPerDayTxt_outOfTradable);
        public string MysteryPerDayTxtNoFriendsText => TextHelpers.GetVisualText(_mysteryPerDayTxt_noFriends);
        public string MysteryPerDayTxtSendLimitText => TextHelpers.GetVisualText(_mysteryPerDayTxt_sendLimit);
        public string MysteryPerDayTxtDefaultText => TextHelpers.GetVisualText(_mysteryPerDayTxt_default);
    }
}
