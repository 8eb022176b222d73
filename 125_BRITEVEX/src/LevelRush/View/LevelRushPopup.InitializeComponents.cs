/*
 * Binds every scene node the popup uses to a typed field by looking it up by id when
 * InitializeComponents runs. The lookups form a tree: three roots are searched on _sceneObject,
 * and every other node is searched on a parent found earlier, so the assignments follow the scene
 * hierarchy and a child lookup must stay below its parent's. The fields are then read by the
 * state-machine wrappers, the text getters and LevelRushPopup.cs. The constructor there touches
 * _btnYouAreHere and _btnClose right after the base constructor returns, so these lookups must
 * have completed by then.
 */
namespace BRITEVEX.LevelRush.View
{
    public partial class LevelRushPopup
    {
        /// <summary>
        /// Root control of the popup; the staticLevelRush and emptyLevelRush events are posted to
        /// it, and most top-level nodes are searched under it.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _levelRush;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip;
        /// <summary>
        /// Parent of every txtTooltip_ text node below; the popup reads their visual text back as
        /// tooltip strings through the getters in LevelRushPopup.TextProperties.cs.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _texts;
        /// <summary>
        /// Receives the hh:mm:ss countdown written by SetTimer and UpdateTimeLeft.
        /// </summary>
        public Monosyne.Scene.V3.BitmapTextNode _txtTimer;
        public Monosyne.Scene.V3.BitmapTextNode _txtCompleteChallenge;
        /// <summary>
        /// Receives the target level number written by SetTexts.
        /// </summary>
        public Monosyne.Scene.V3.BitmapTextNode _txtReachLevel;
        /// <summary>
        /// Screen-alignment parents of the two page buttons; the buttons are searched under these
        /// nodes, not under _levelRush.
        /// </summary>
        public Monosyne.Scene.V3.ScreenAlignmentNode _youAreHere;
        public Monosyne.Scene.V3.ScreenAlignmentNode _yourGoal;
        /// <summary>
        /// Close button wired by HandleCloseButton in the constructor; its hover and up events go
        /// through the BtnClose_ wrappers.
        /// </summary>
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnClose;
        /// <summary>
        /// Control whose state machine moves between the one-page and two-page progress views;
        /// SetTwoPages attaches filters to it for the StartedScrollAnimation, ShowedBtnYourGoal and
        /// ShowedBtnYouAreHere events.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _progressScroll;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_piggy;
        /// <summary>
        /// The six suffixes one, other, many, few, two and zero are the CLDR plural category names;
        /// each unit (Hours, Days, Minutes, gems, coins, cards, balls) has one node per category,
        /// and the TooltipText and TooltipFormatter methods in LevelRushPopup.cs name a unit's set
        /// with a pattern such as txtTooltip_Hours_{0} in place of the suffix, so a new unit has to
        /// follow the same six-node naming.
        /// </summary>
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Hours_one;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Hours_other;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Hours_many;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Hours_few;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Hours_two;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Hours_zero;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Days_one;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Days_other;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Days_many;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Days_few;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Days_two;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Days_zero;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Minutes_one;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Minutes_other;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Minutes_many;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Minutes_few;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Minutes_two;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_Minutes_zero;
        /// <summary>
        /// Single-form multiline tooltips: each has a getter in LevelRushPopup.TextProperties.cs,
        /// and all but playDeluxeNewPrize are also exposed through a Tooltip property in
        /// LevelRushPopup.cs.
        /// </summary>
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_lionMiniGame;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_megaBonanza;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_levelBoom;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_starDice;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_wildCard;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_skuWon;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_sicBo;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_playDeluxeNewPrize;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_gameMania;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_miniGame;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_jackpotAddBalls;
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_hits;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_gems_one;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_gems_other;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_gems_many;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_gems_few;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_gems_two;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_gems_zero;
        /// <summary>
        /// Template read through TooltipTemplateGameManiaNoName, next to the _txtTooltip_gameMania
        /// variant read through TooltipTemplateGameMania.
        /// </summary>
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_gameManiaNoName;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_coins_one;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_coins_other;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_coins_many;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_coins_few;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_coins_two;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_coins_zero;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_cards_one;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_cards_other;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_cards_many;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_cards_few;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_cards_two;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_cards_zero;
        /// <summary>
        /// Booster template exposed through TooltipTemplateBooster; unlike gems, coins, cards and
        /// balls it has no plural variants.
        /// </summary>
        public Monosyne.Scene.V3.MultilineBitmapTextNode _txtTooltip_boosters;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_balls_one;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_balls_other;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_balls_many;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_balls_few;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_balls_two;
        public Monosyne.Scene.V3.BitmapTextNode _txtTooltip_balls_zero;
        /// <summary>
        /// Page buttons: both start hidden in the constructor, and only SetTwoPages attaches click
        /// handlers to them, so in one-page mode this class attaches no click handler to them.
        /// </summary>
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnYouAreHere;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnYourGoal;
        /// <summary>
        /// Each pair of progress bar and star container exists once for the one-page layout and
        /// once for the two-page layout; the Progress and StarsContainer properties in
        /// LevelRushPopup.cs pick one pair by _hasTwoPages.
        /// </summary>
        public Monosyne.Scene.V3.Widgets.ProgressBarNode _progressForOnePage;
        public Monosyne.Scene.V3.ContainerNode _placeStarsForOnePage;
        public Monosyne.Scene.V3.Widgets.ProgressBarNode _progress;
        public Monosyne.Scene.V3.ContainerNode _placeStars;
        /// <summary>
        /// Labels inside the two page buttons; they are searched on the button fields, so those
        /// must be assigned first.
        /// </summary>
        public Monosyne.Scene.V3.BitmapTextNode _txtYouAreHere;
        public Monosyne.Scene.V3.BitmapTextNode _txtYourGoal;

        /// <summary>
        /// Runs every lookup and then hands over to the base class. The receiver of each FindById
        /// call mirrors the parent the node sits under, so when the scene hierarchy changes the
        /// matching receiver here has to change with it.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The three roots are searched on _sceneObject itself; every later lookup runs on one
            // of these or on a node found from them.
            _levelRush = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("LevelRush");
            _txtTooltip = _sceneObject.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip");
            _texts = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("texts");
            // From here on the lookups run on fields assigned above, so moving a line ahead of its
            // parent's assignment leaves that parent unset when it is used.
            _txtTimer = _levelRush.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTimer");
            _txtCompleteChallenge = _levelRush.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtCompleteChallenge");
            _txtReachLevel = _levelRush.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtReachLevel");
            _youAreHere = _levelRush.FindById<Monosyne.Scene.V3.ScreenAlignmentNode>("youAreHere");
            _yourGoal = _levelRush.FindById<Monosyne.Scene.V3.ScreenAlignmentNode>("yourGoal");
            _btnClose = _levelRush.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnClose");
            _progressScroll = _levelRush.FindById<Monosyne.Scene.V3.ControlNode>("progressScroll");
            // All tooltip text nodes are searched on _texts.
            _txtTooltip_piggy = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_piggy");
            _txtTooltip_Hours_one = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Hours_one");
            _txtTooltip_Hours_other = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Hours_other");
            _txtTooltip_Hours_many = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Hours_many");
            _txtTooltip_Hours_few = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Hours_few");
            _txtTooltip_Hours_two = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Hours_two");
            _txtTooltip_Hours_zero = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Hours_zero");
            _txtTooltip_Days_one = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Days_one");
            _txtTooltip_Days_other = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Days_other");
            _txtTooltip_Days_many = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Days_many");
            _txtTooltip_Days_few = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Days_few");
            _txtTooltip_Days_two = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Days_two");
            _txtTooltip_Days_zero = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Days_zero");
            _txtTooltip_Minutes_one = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Minutes_one");
            _txtTooltip_Minutes_other = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Minutes_other");
            _txtTooltip_Minutes_many = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Minutes_many");
            _txtTooltip_Minutes_few = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Minutes_few");
            _txtTooltip_Minutes_two = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Minutes_two");
            _txtTooltip_Minutes_zero = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_Minutes_zero");
            _txtTooltip_lionMiniGame = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_lionMiniGame");
            _txtTooltip_megaBonanza = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_megaBonanza");
            _txtTooltip_levelBoom = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_levelBoom");
            _txtTooltip_starDice = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_starDice");
            _txtTooltip_wildCard = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_wildCard");
            _txtTooltip_skuWon = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_skuWon");
            _txtTooltip_sicBo = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_sicBo");
            _txtTooltip_playDeluxeNewPrize = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_playDeluxeNewPrize");
            _txtTooltip_gameMania = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_gameMania");
            _txtTooltip_miniGame = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_miniGame");
            _txtTooltip_jackpotAddBalls = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_jackpotAddBalls");
            _txtTooltip_hits = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_hits");
            _txtTooltip_gems_one = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_gems_one");
            _txtTooltip_gems_other = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_gems_other");
            _txtTooltip_gems_many = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_gems_many");
            _txtTooltip_gems_few = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_gems_few");
            _txtTooltip_gems_two = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_gems_two");
            _txtTooltip_gems_zero = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_gems_zero");
            _txtTooltip_gameManiaNoName = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_gameManiaNoName");
            _txtTooltip_coins_one = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_coins_one");
            _txtTooltip_coins_other = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_coins_other");
            _txtTooltip_coins_many = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_coins_many");
            _txtTooltip_coins_few = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_coins_few");
            _txtTooltip_coins_two = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_coins_two");
            _txtTooltip_coins_zero = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_coins_zero");
            _txtTooltip_cards_one = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_cards_one");
            _txtTooltip_cards_other = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_cards_other");
            _txtTooltip_cards_many = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_cards_many");
            _txtTooltip_cards_few = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_cards_few");
            _txtTooltip_cards_two = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_cards_two");
            _txtTooltip_cards_zero = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_cards_zero");
            _txtTooltip_boosters = _texts.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("txtTooltip_boosters");
            _txtTooltip_balls_one = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_balls_one");
            _txtTooltip_balls_other = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_balls_other");
            _txtTooltip_balls_many = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_balls_many");
            _txtTooltip_balls_few = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_balls_few");
            _txtTooltip_balls_two = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_balls_two");
            _txtTooltip_balls_zero = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtTooltip_balls_zero");
            // The buttons sit one level below their screen-alignment nodes.
            _btnYouAreHere = _youAreHere.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnYouAreHere");
            _btnYourGoal = _yourGoal.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnYourGoal");
            // Both page layouts are searched on _progressScroll; the ids ProgressForOnePage and
            // Progress start with a capital letter, unlike the other ids.
            _progressForOnePage = _progressScroll.FindById<Monosyne.Scene.V3.Widgets.ProgressBarNode>("ProgressForOnePage");
            _placeStarsForOnePage = _progressScroll.FindById<Monosyne.Scene.V3.ContainerNode>("placeStarsForOnePage");
            _progress = _progressScroll.FindById<Monosyne.Scene.V3.Widgets.ProgressBarNode>("Progress");
            _placeStars = _progressScroll.FindById<Monosyne.Scene.V3.ContainerNode>("placeStars");
            _txtYouAreHere = _btnYouAreHere.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtYouAreHere");
            _txtYourGoal = _btnYourGoal.FindById<Monosyne.Scene.V3.BitmapTextNode>("txtYourGoal");
            // The base call comes last, after every field above is assigned.
            base.InitializeComponents();
        }
    }
}
