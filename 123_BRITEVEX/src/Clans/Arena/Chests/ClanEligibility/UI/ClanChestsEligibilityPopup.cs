/*
 * Popup view for clan chest eligibility, built from the scene resource named in its attribute.
 * InitializeComponents finds the buttons, progress container, sound controls and timer labels by
 * id. The constructor body already uses those nodes, so they must be filled before it runs. Button
 * clicks and the scene's "counting_start" event are passed on as C# events for a presenter. The
 * presenter drives the view back through text updates and state-machine events such as "intro",
 * "hide", "up", "play" and "off", and reads the timer labels' art text to build time formats.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Chests.ClanEligibility.UI
{
    [SceneResource("Clans/EligibilityPopup/sceneClanEligibilityPopup@.object", ScreenConstructor.AbstractV3, SceneVersion.V3)]
    public class ClanChestsEligibilityPopup : PopupV3<Unit>, IClanChestsEligibilityPopup
    {
        /// <summary>
        /// Raised only when disposed with disposing true, just before the base disposal runs.
        /// </summary>
        public event Action Disposing = delegate { };
        public event Action CloseClicked = delegate { };
        public event Action RewardClicked = delegate { };
        public event Action StartCountingAnimation = delegate { };
        /// <summary>
        /// The resolver returned by InitFromArt in the constructor, not the one passed in.
        /// </summary>
        public IPluralTextResolver TimerTextResolver => _timerTextResolver;

        /// <summary>
        /// Scene nodes assigned by id in InitializeComponents; they are public fields rather than
        /// constructor-set values.
        /// </summary>
        public ButtonNode _rewardBtn;
        public ButtonNode _closeBtn;
        public ControlNode _progress;
        public ControlNode _counterSound;
        public ControlNode _bgSound;
        public BitmapTextNode _txtSeeRewards;
        public BitmapTextNode _timerTxt;
        public ContainerNode _texts;
        public ContainerNode _clanPointsTxt;
        /// <summary>
        /// Labels whose visible text supplies localized strings; the day variants carry the plural
        /// category names zero, one, two, few, many and other in their ids.
        /// </summary>
        public BitmapTextNode _timerTxt_Claim_Reward_in;
        public BitmapTextNode _timerTxt_Claim_Reward_in_Days_one;
        public BitmapTextNode _timerTxt_Claim_Reward_in_Days_other;
        public BitmapTextNode _timerTxt_Claim_Reward_in_Days_many;
        public BitmapTextNode _timerTxt_Claim_Reward_in_Days_few;
        public BitmapTextNode _timerTxt_Claim_Reward_in_Days_two;
        public BitmapTextNode _timerTxt_Claim_Reward_in_Days_zero;
        public BitmapTextNode _timerTxt_Claim_reward_now;

        private readonly IPluralTextResolver _timerTextResolver;

        public ClanChestsEligibilityPopup(ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver timerTextResolver) : base(node, contentManager)
        {
            // The lambdas read the events at click time, so handlers added after construction
            // still receive clicks.
            _rewardBtn.Clicked += () => { RewardClicked.Invoke(); };
            _closeBtn.Clicked += () => { CloseClicked.Invoke(); };
            InitEvent();
            // The reward button stays hidden until EnableRewardButton is called.
            _rewardBtn.Hidden = true;
            // The pattern has one {0} slot; filled with a category such as "one", it gives
            // timerTxt_Claim_Reward_in_Days_one, an id of the day labels found under the texts
            // container inside progress.
            _timerTextResolver = timerTextResolver.InitFromArt(_progress, "timerTxt_Claim_Reward_in_Days_{0}");
        }

        public void UpdateEligibleText(string text)
        {
            // The points text is a container node, unlike the timer text, which is a single bitmap
            // text node.
            TextHelpers.ChangeText(_clanPointsTxt, text);
        }

        public void UpdateTimerText(string text)
        {
            TextHelpers.ChangeText(_timerTxt, text);
        }

        public void ClosePopup()
        {
            // The popup returns no value, so it closes with Unit.Nothing as its result.
            DoClose(Unit.Nothing);
        }

        public void EnableRewardButton()
        {
            _rewardBtn.Hidden = false;
        }

        /// <summary>
        /// Wraps CounterSound_Play so the presenter can start the counter sound without using the
        /// raw state-machine name.
        /// </summary>
        public void StartCountingClanPointsSound()
        {
            CounterSound_Play();
        }

        public void StopCountingClanPointsSound()
        {
            CounterSound_Off();
        }

        /// <summary>
        /// The filter raises StartCountingAnimation when the progress node emits "counting_start",
        /// so the scene animation, not code, decides when the points count-up begins.
        /// </summary>
        private void InitEvent()
        {
            var eventFilter =
                new EventFilterByEventName("counting_start", () => { StartCountingAnimation(); });
            _progress.EventFilters.Add(eventFilter);
        }

        /// <summary>
        /// Listeners run while the base view is not yet disposed; a finalizer-style call with
        /// disposing false skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing.Invoke();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each button and sound method posts a named event to that node's state machine; the scene
        /// defines what each name does.
        /// </summary>
        public void RewardBtn_Hide()
        {
            _rewardBtn.PostStateMachineEvent("hide");
        }

        public void RewardBtn_Intro()
        {
            _rewardBtn.PostStateMachineEvent("intro");
        }

        public void RewardBtn_Up()
        {
            _rewardBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_Hide()
        {
            _closeBtn.PostStateMachineEvent("hide");
        }

        public void CloseBtn_Intro()
        {
            _closeBtn.PostStateMachineEvent("intro");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void CounterSound_Off()
        {
            _counterSound.PostStateMachineEvent("off");
        }

        public void CounterSound_Play()
        {
            _counterSound.PostStateMachineEvent("play");
        }

        public void BgSound_Play()
        {
            _bgSound.PostStateMachineEvent("play");
        }

        public void BgSound_Off()
        {
            _bgSound.PostStateMachineEvent("off");
        }

        /// <summary>
        /// Order matters: rewardBtn and progress must be found before their children, and texts
        /// before the label variants it contains.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rewardBtn = _sceneObject.FindById<ButtonNode>("rewardBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _progress = _sceneObject.FindById<ControlNode>("progress");
            _counterSound = _sceneObject.FindById<ControlNode>("counterSound");
            _bgSound = _sceneObject.FindById<ControlNode>("bgSound");
            _txtSeeRewards = _rewardBtn.FindById<BitmapTextNode>("txtSeeRewards");
            _timerTxt = _progress.FindById<BitmapTextNode>("timerTxt");
            _texts = _progress.FindById<ContainerNode>("texts");
            _clanPointsTxt = _progress.FindById<ContainerNode>("clanPointsTxt");
            _timerTxt_Claim_Reward_in = _texts.FindById<BitmapTextNode>("timerTxt_Claim_Reward_in");
            _timerTxt_Claim_Reward_in_Days_one = _texts.FindById<BitmapTextNode>("timerTxt_Claim_Reward_in_Days_one");
            _timerTxt_Claim_Reward_in_Days_other =
                _texts.FindById<BitmapTextNode>("timerTxt_Claim_Reward_in_Days_other");
            _timerTxt_Claim_Reward_in_Days_many =
                _texts.FindById<BitmapTextNode>("timerTxt_Claim_Reward_in_Days_many");
            _timerTxt_Claim_Reward_in_Days_few = _texts.FindById<BitmapTextNode>("timerTxt_Claim_Reward_in_Days_few");
            _timerTxt_Claim_Reward_in_Days_two = _texts.FindById<BitmapTextNode>("timerTxt_Claim_Reward_in_Days_two");
            _timerTxt_Claim_Reward_in_Days_zero =
                _texts.FindById<BitmapTextNode>("timerTxt_Claim_Reward_in_Days_zero");
            _timerTxt_Claim_reward_now = _texts.FindById<BitmapTextNode>("timerTxt_Claim_reward_now");

            // The base implementation is called only after every field is assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// Each property reads the text the label currently shows, so the values come from the
        /// scene's art.
        /// </summary>
        public string TimerTxtClaimRewardInText => _timerTxt_Claim_Reward_in.GetVisualText();
        public string TimerTxtClaimRewardInDaysOneText => _timerTxt_Claim_Reward_in_Days_one.GetVisualText();
        public string TimerTxtClaimRewardInDaysOtherText => _timerTxt_Claim_Reward_in_Days_other.GetVisualText();
        public string TimerTxtClaimRewardInDaysManyText => _timerTxt_Claim_Reward_in_Days_many.GetVisualText();
        public string TimerTxtClaimRewardInDaysFewText => _timerTxt_Claim_Reward_in_Days_few.GetVisualText();
        public string TimerTxtClaimRewardInDaysTwoText => _timerTxt_Claim_Reward_in_Days_two.GetVisualText();
        public string TimerTxtClaimRewardInDaysZeroText => _timerTxt_Claim_Reward_in_Days_zero.GetVisualText();
        public string TimerTxtClaimRewardNowText => _timerTxt_Claim_reward_now.GetVisualText();
    }
}
