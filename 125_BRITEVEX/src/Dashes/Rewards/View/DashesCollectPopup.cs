using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Dashes.Rewards.View
{
    /// <summary>
    /// Ties the class to its V3 scene resource; the node ids and state-machine event names below
    /// refer to that scene.
    /// </summary>
    [SceneResource("Dashes/RewardsPopup/sceneRewards@.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class DashesCollectPopup : DashesPopupBase, IDashesCollectPopup, IPresenterView
    {
        /// <summary>
        /// Each constant names an event in one node's state machine and must match the name defined
        /// in the scene, since only the string links the two and the compiler cannot catch a
        /// mismatch.
        /// </summary>
        private const string DefaultRewardsPopupStateEvent = "defaultRewardsPopup";
        private const string ShowCheckmarkAnimationStateEvent = "showCheckmarkAnimation";
        private const string ShowRewardsPopupStateEvent = "showRewardsPopup";
        private const string HideRewardsPopupStateEvent = "hideRewardsPopup";
        private const string ShowBackgroundStateEvent = "showBackground";
        private const string IdleBackgroundStateEvent = "idleBackground";
        private const string YellowStripStateEvent = "yellowStrip";
        private const string MagentaStripStateEvent = "magentaStrip";
        private const string EmptyConfettyStateEvent = "emptyConfetty";
        private const string ShowConfettyStateEvent = "showConfetty";
        private const string ButtonShowStateEvent = "buttonShow";
        private const string ButtonIdleStateEvent = "buttonIdle";
        private const string ButtonHideStateEvent = "buttonHide";
        private const string ButtonEmptyStateEvent = "buttonEmpty";
        private const string FillerEmptyStateEvent = "fillerEmpty";
        private const string FillerActionStateEvent = "fillerAction";
        /// <summary>
        /// Hover and up events go to the collect button's own state machine, not to a separate
        /// animation node.
        /// </summary>
        private const string NoSoundHoverStateEvent = "noSoundHover";
        private const string YesSoundHoverStateEvent = "yesSoundHover";
        private const string UpStateEvent = "up";
        private const string ShowTextAnimationStateEvent = "showTextAnimation";
        private const string IdleTextAnimationStateEvent = "idleTextAnimation";
        private const string HideTextAnimationStateEvent = "hideTextAnimation";
        private const string EmptyTextAnimationStateEvent = "emptyTextAnimation";
        /// <summary>
        /// One counter event for each count of completed dashes from one to six; moreDailyDash is
        /// the one AsDashCompleted posts instead of a number.
        /// </summary>
        private const string FirstDailyDashStateEvent = "firstDailyDash";
        private const string SecondDailyDashStateEvent = "secondDailyDash";
        private const string ThirdDailyDashStateEvent = "thirdDailyDash";
        private const string FourthDailyDashStateEvent = "fourthDailyDash";
        private const string FifthDailyDashStateEvent = "fifthDailyDash";
        private const string SixthDailyDashStateEvent = "sixthDailyDash";
        private const string MoreDailyDashStateEvent = "moreDailyDash";
        /// <summary>
        /// Off and play are shared by all three sound nodes, each of which has its own state
        /// machine.
        /// </summary>
        private const string OffStateEvent = "off";
        private const string PlayStateEvent = "play";

        /// <summary>
        /// Used only by PlaySound to pick which sound node plays.
        /// </summary>
        private readonly IRandomProvider _randomProvider;
        /// <summary>
        /// Used only by EnableAutoClose for the wait between the filler animation and closing.
        /// </summary>
        private readonly IDelayWrapper _delayWrapper;
        /// <summary>
        /// Play actions indexed by the random number in PlaySound, so its length of three must stay
        /// in step with the range passed to GetInt.
        /// </summary>
        private readonly List<Action> _sounds;
        /// <summary>
        /// The node fields are public and are assigned in InitializeComponents, not in the
        /// constructor body; they have no initializers, so each one is null until that method runs.
        /// </summary>
        public ControlNode _rewardsPopup;
        public ControlNode _yeahSound;
        public ControlNode _wellDoneSound;
        public ControlNode _woohooSound;
        public RenderStatesNode _containerRewardIcons;
        public ControlNode _rewardBackground;
        public ControlNode _confettyAnimation;
        public ControlNode _buttonRewardsPopup;
        public ControlNode _textAnimation;
        public ContainerNode _rewardsBackgroundContainer;
        public ControlNode _fillerAnimation;
        public ButtonNode _btnCollect;
        public ContainerNode _milestoneTxt;
        public SpriteNode _superDashTxt;
        public ContainerNode _numbersDailyDashCompleted;
        public ContainerNode _completedAllDailyDashes;
        public ContainerNode _nextMission;
        public ControlNode _stripColor;
        public ContainerNode _texts;
        /// <summary>
        /// Visible label of the collect button; ShowContinueButton and ShowCollectButton overwrite
        /// its text with the text of _txtContinue or _txtCollect.
        /// </summary>
        public BitmapTextNode _onButtonTxt;
        public BitmapTextNode _newMilestoneReachedTxt;
        public BitmapTextNode _completedTxtLine;
        public ControlNode _numbersDailyDash;
        public BitmapTextNode _allDailyDashesTxt;
        public BitmapTextNode _youCompletedTxt;
        public BitmapTextNode _descriptionNextDash;
        public ContainerNode _nextDailyDash;
        public SpriteNode _nextSuperDash;
        public BitmapTextNode _txtContinue;
        public BitmapTextNode _txtCollect;
        public BitmapTextNode _firstDD;
        public BitmapTextNode _secondDD;
        public BitmapTextNode _thirdDD;
        public BitmapTextNode _fourthDD;
        public BitmapTextNode _fifthDD;
        public BitmapTextNode _sixthDD;
        public BitmapTextNode _moreDD;
        public BitmapTextNode _yourNextDailyDashTxt;

        /// <summary>
        /// Starts as an empty delegate so the forwarding lambda in the constructor can invoke it
        /// with no subscribers and no null check.
        /// </summary>
        public event Action ButtonClicked = () => { };

        public DashesCollectPopup(ContainerNode node, IHierarchicContentManager contentManager, IRandomProvider randomProvider, IDelayWrapper delayWrapper) 
            : base(node, contentManager)
        {
            _randomProvider = randomProvider;
            _delayWrapper = delayWrapper;
            // Forwards the scene button's click to ButtonClicked so subscribers need no access to
            // the node itself.
            _btnCollect.Clicked += () => ButtonClicked();
            // The order fixes which sound each index selects: 0 plays yeah, 1 well done and 2
            // woohoo.
            _sounds = new List<Action>
            {
                YeahSound_Play,
                WellDoneSound_Play,
                WoohooSound_Play
            };
            // Starts with every title and next-dash description hidden so nothing shows until a
            // caller picks one; HideAllDescriptions runs only here.
            HideAllTitles();
            HideAllDescriptions();
        }

        public void PlaySound()
        {
            // The range 0 to 3 has to yield only 0, 1 or 2, the valid indices of the three-entry
            // _sounds list, so adding a sound means changing both.
            var randomNumber = _randomProvider.GetInt(0, 3);
            _sounds[randomNumber]();
        }

        /// <summary>
        /// Exposes the reward icon container so another component can place icons into it.
        /// </summary>
        public ContainerNode RewardIconsContainer => _containerRewardIcons;

        /// <summary>
        /// Switches the background strip to magenta; StripColor_YellowStrip posts the other strip
        /// state, and nothing in this class calls it.
        /// </summary>
        public void WithSpecialBackground()
        {
            StripColor_MagentaStrip();
        }

        /// <summary>
        /// Starts the popup's entrance by posting showRewardsPopup to the root node without waiting
        /// for the transition.
        /// </summary>
        public void ShowBackground()
        {
            RewardsPopup_ShowRewardsPopup();
        }

        /// <summary>
        /// Awaits the hide animation before DoClose so the popup animates out before it is closed;
        /// because this method is async void, callers, EnableAutoClose among them, cannot await the
        /// close.
        /// </summary>
        public async void CloseCollectPopup()
        {
            await _rewardsPopup.PostStateMachineEventAsync(HideRewardsPopupStateEvent);
            DoClose(DashesPopupResult.Close);
        }

        /// <summary>
        /// Returns the posted event's task, unlike RewardsPopup_ShowCheckmarkAnimation, so a caller
        /// can wait on it before the next step.
        /// </summary>
        public Task ShowAnimatedCheckMark()
        {
            return _rewardsPopup.PostStateMachineEventAsync(ShowCheckmarkAnimationStateEvent);
        }

        public void ShowConfetti()
        {
            ConfettyAnimation_ShowConfetty();
        }

        /// <summary>
        /// Unlike the numbered variants, this shows the all-completed title without posting the
        /// text show animation.
        /// </summary>
        public void AsAllCompleted()
        {
            HideAllTitles();
            _completedAllDailyDashes.Hidden = false;
        }

        /// <summary>
        /// Every method that shows a title calls this first, so only the container it then unhides
        /// stays visible.
        /// </summary>
        private void HideAllTitles()
        {
            _milestoneTxt.Hidden = true;
            _superDashTxt.Hidden = true;
            _numbersDailyDashCompleted.Hidden = true;
            _completedAllDailyDashes.Hidden = true;
            _nextMission.Hidden = true;
        }
        
        /// <summary>
        /// Hides both next-dash descriptions; ShowNextDashType later sets each one explicitly, so
        /// only the constructor needs this.
        /// </summary>
        private void HideAllDescriptions()
        {
            _nextDailyDash.Hidden = true;
            _nextSuperDash.Hidden = true;
        }

        /// <summary>
        /// Shows the completed-dashes counter, sets it to the first-dash state and animates the
        /// text in; the other numbered As* methods repeat these steps with their own counter event.
        /// </summary>
        public void AsFirstDash()
        {
            HideAllTitles();
            _numbersDailyDashCompleted.Hidden = false;
            NumbersDailyDash_FirstDailyDash();
            TextAnimation_ShowTextAnimation();
        }

        public void AsSecondDash()
        {
            HideAllTitles();
            _numbersDailyDashCompleted.Hidden = false;
            NumbersDailyDash_SecondDailyDash();
            TextAnimation_ShowTextAnimation();
        }

        public void AsThirdDash()
        {
            HideAllTitles();
            _numbersDailyDashCompleted.Hidden = false;
            NumbersDailyDash_ThirdDailyDash();
            TextAnimation_ShowTextAnimation();
        }

        public void AsFourthDash()
        {
            HideAllTitles();
            _numbersDailyDashCompleted.Hidden = false;
            NumbersDailyDash_FourthDailyDash();
            TextAnimation_ShowTextAnimation();
        }

        public void AsFifthDash()
        {
            HideAllTitles();
            _numbersDailyDashCompleted.Hidden = false;
            NumbersDailyDash_FifthDailyDash();
            TextAnimation_ShowTextAnimation();
        }

        public void AsSixthDash()
        {
            HideAllTitles();
            _numbersDailyDashCompleted.Hidden = false;
            NumbersDailyDash_SixthDailyDash();
            TextAnimation_ShowTextAnimation();
        }

        /// <summary>
        /// Same steps as the numbered variants, but posts moreDailyDash instead of a numbered
        /// counter event.
        /// </summary>
        public void AsDashCompleted()
        {
            HideAllTitles();
            _numbersDailyDashCompleted.Hidden = false;
            NumbersDailyDash_MoreDailyDash();
            TextAnimation_ShowTextAnimation();
        }

        /// <summary>
        /// Shows the button and copies the continue text onto its label, so a single label node
        /// serves both button modes.
        /// </summary>
        public void ShowContinueButton()
        {
            ButtonRewardsPopup_ButtonShow();
            _onButtonTxt.TextRenderer.Text = _txtContinue.GetVisualText();
        }

        /// <summary>
        /// Same as ShowContinueButton but with the collect text; whichever of the two runs last
        /// decides the label.
        /// </summary>
        public void ShowCollectButton()
        {
            ButtonRewardsPopup_ButtonShow();
            _onButtonTxt.TextRenderer.Text = _txtCollect.GetVisualText();
        }

        /// <summary>
        /// Chains three steps without awaiting them: play the filler animation, wait for Delay(3),
        /// then close. The method returns at once and the chain runs on its own.
        /// </summary>
        public void EnableAutoClose()
        {
            _fillerAnimation.PostStateMachineEventAsync(FillerActionStateEvent)
                .ThenAsync(() => _delayWrapper.Delay(3))
                .Then(CloseCollectPopup);
        }

        /// <summary>
        /// Removes the button by posting buttonEmpty, not buttonHide.
        /// </summary>
        public void HideButton() 
        {
            ButtonRewardsPopup_ButtonEmpty();
        }

        /// <summary>
        /// Shows the super dash title and animates the text in without waiting.
        /// </summary>
        public void ShowSuperDashTitle()
        {
            HideAllTitles();
            _superDashTxt.Hidden = false;
            TextAnimation_ShowTextAnimation();
        }

        /// <summary>
        /// Same steps as ShowSuperDashTitle, but returns the animation task so a caller can wait
        /// for the milestone text before continuing.
        /// </summary>
        public Task ShowMilestoneTitle()
        {
            HideAllTitles();
            _milestoneTxt.Hidden = false;
            return _textAnimation.PostStateMachineEventAsync(ShowTextAnimationStateEvent);
        }

        /// <summary>
        /// Hides the title containers at once, then posts the hide text animation.
        /// </summary>
        public void HideTitle()
        {
            HideAllTitles();
            TextAnimation_HideTextAnimation();
        }

        /// <summary>
        /// Sets the label inside the next-mission title, which ShowNextDashType makes visible.
        /// </summary>
        public void SetNextDashDescription(string description)
        {
            _descriptionNextDash.TextRenderer.Text = description;
        }

        /// <summary>
        /// isSuper chooses which description is visible: true, the default, shows _nextSuperDash
        /// and hides _nextDailyDash, and false does the reverse; in both cases the next-mission
        /// title is unhidden after all titles are hidden.
        /// </summary>
        public void ShowNextDashType(bool isSuper = true)
        {
            HideAllTitles();
            _nextDailyDash.Hidden = isSuper;
            _nextSuperDash.Hidden = !isSuper;
            _nextMission.Hidden = false;
            TextAnimation_ShowTextAnimation();
        }
        
        /// <summary>
        /// Empty override, so the back button has no effect on this popup.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Each wrapper below posts one fixed event to one node, is named Node_Event, and returns
        /// without waiting for the transition.
        /// </summary>
        public void RewardsPopup_DefaultRewardsPopup()
        {
            _rewardsPopup.PostStateMachineEvent(DefaultRewardsPopupStateEvent);
        }
        public void RewardsPopup_ShowCheckmarkAnimation()
        {
            _rewardsPopup.PostStateMachineEvent(ShowCheckmarkAnimationStateEvent);
        }
        public void RewardsPopup_ShowRewardsPopup()
        {
            _rewardsPopup.PostStateMachineEvent(ShowRewardsPopupStateEvent);
        }
        public void RewardsPopup_HideRewardsPopup()
        {
            _rewardsPopup.PostStateMachineEvent(HideRewardsPopupStateEvent);
        }
        public void RewardBackground_ShowBackground()
        {
            _rewardBackground.PostStateMachineEvent(ShowBackgroundStateEvent);
        }
        public void RewardBackground_IdleBackground()
        {
            _rewardBackground.PostStateMachineEvent(IdleBackgroundStateEvent);
        }
        public void StripColor_YellowStrip()
        {
            _stripColor.PostStateMachineEvent(YellowStripStateEvent);
        }
        public void StripColor_MagentaStrip()
        {
            _stripColor.PostStateMachineEvent(MagentaStripStateEvent);
        }
        public void ConfettyAnimation_EmptyConfetty()
        {
            _confettyAnimation.PostStateMachineEvent(EmptyConfettyStateEvent);
        }
        public void ConfettyAnimation_ShowConfetty()
        {
            _confettyAnimation.PostStateMachineEvent(ShowConfettyStateEvent);
        }
        public void ButtonRewardsPopup_ButtonShow()
        {
            _buttonRewardsPopup.PostStateMachineEvent(ButtonShowStateEvent);
        }
        public void ButtonRewardsPopup_ButtonIdle()
        {
            _buttonRewardsPopup.PostStateMachineEvent(ButtonIdleStateEvent);
        }
        public void ButtonRewardsPopup_ButtonHide()
        {
            _buttonRewardsPopup.PostStateMachineEvent(ButtonHideStateEvent);
        }
        public void ButtonRewardsPopup_ButtonEmpty()
        {
            _buttonRewardsPopup.PostStateMachineEvent(ButtonEmptyStateEvent);
        }
        public void FillerAnimation_FillerEmpty()
        {
            _fillerAnimation.PostStateMachineEvent(FillerEmptyStateEvent);
        }
        public void FillerAnimation_FillerAction()
        {
            _fillerAnimation.PostStateMachineEvent(FillerActionStateEvent);
        }
        public void BtnCollect_NoSoundHover()
        {
            _btnCollect.PostStateMachineEvent(NoSoundHoverStateEvent);
        }
        public void BtnCollect_YesSoundHover()
        {
            _btnCollect.PostStateMachineEvent(YesSoundHoverStateEvent);
        }
        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent(UpStateEvent);
        }
        public void TextAnimation_ShowTextAnimation()
        {
            _textAnimation.PostStateMachineEvent(ShowTextAnimationStateEvent);
        }
        public void TextAnimation_IdleTextAnimation()
        {
            _textAnimation.PostStateMachineEvent(IdleTextAnimationStateEvent);
        }
        public void TextAnimation_HideTextAnimation()
        {
            _textAnimation.PostStateMachineEvent(HideTextAnimationStateEvent);
        }
        public void TextAnimation_EmptyTextAnimation()
        {
            _textAnimation.PostStateMachineEvent(EmptyTextAnimationStateEvent);
        }
        public void NumbersDailyDash_FirstDailyDash()
        {
            _numbersDailyDash.PostStateMachineEvent(FirstDailyDashStateEvent);
        }
        public void NumbersDailyDash_SecondDailyDash()
        {
            _numbersDailyDash.PostStateMachineEvent(SecondDailyDashStateEvent);
        }
        public void NumbersDailyDash_ThirdDailyDash()
        {
            _numbersDailyDash.PostStateMachineEvent(ThirdDailyDashStateEvent);
        }
        public void NumbersDailyDash_FourthDailyDash()
        {
            _numbersDailyDash.PostStateMachineEvent(FourthDailyDashStateEvent);
        }
        public void NumbersDailyDash_FifthDailyDash()
        {
            _numbersDailyDash.PostStateMachineEvent(FifthDailyDashStateEvent);
        }
        public void NumbersDailyDash_SixthDailyDash()
        {
            _numbersDailyDash.PostStateMachineEvent(SixthDailyDashStateEvent);
        }
        public void NumbersDailyDash_MoreDailyDash()
        {
            _numbersDailyDash.PostStateMachineEvent(MoreDailyDashStateEvent);
        }
        /// <summary>
        /// Each sound node has a play event and an off event; PlaySound reaches the play wrappers
        /// through _sounds.
        /// </summary>
        public void YeahSound_Off()
        {
            _yeahSound.PostStateMachineEvent(OffStateEvent);
        }
        public void YeahSound_Play()
        {
            _yeahSound.PostStateMachineEvent(PlayStateEvent);
        }
        public void WellDoneSound_Off()
        {
            _wellDoneSound.PostStateMachineEvent(OffStateEvent);
        }
        public void WellDoneSound_Play()
        {
            _wellDoneSound.PostStateMachineEvent(PlayStateEvent);
        }
        public void WoohooSound_Off()
        {
            _woohooSound.PostStateMachineEvent(OffStateEvent);
        }
        public void WoohooSound_Play()
        {
            _woohooSound.PostStateMachineEvent(PlayStateEvent);
        }
        /// <summary>
        /// The lookups must run parent first, because each child is searched inside a node assigned
        /// on an earlier line; for example, moving the _fillerAnimation lookup above the
        /// _buttonRewardsPopup lookup would call FindById on null.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The root popup and the three sound nodes are found on the scene object itself, and
            // every other node lies under the root popup.
            _rewardsPopup = _sceneObject.FindById<ControlNode>("rewardsPopup");
            _yeahSound = _sceneObject.FindById<ControlNode>("yeahSound");
            _wellDoneSound = _sceneObject.FindById<ControlNode>("wellDoneSound");
            _woohooSound = _sceneObject.FindById<ControlNode>("woohooSound");
            _containerRewardIcons = _rewardsPopup.FindById<RenderStatesNode>("containerRewardIcons");
            _rewardBackground = _rewardsPopup.FindById<ControlNode>("rewardBackground");
            _confettyAnimation = _rewardsPopup.FindById<ControlNode>("confettyAnimation");
            _buttonRewardsPopup = _rewardsPopup.FindById<ControlNode>("buttonRewardsPopup");
            _textAnimation = _rewardsPopup.FindById<ControlNode>("textAnimation");
            _rewardsBackgroundContainer = _rewardBackground.FindById<ContainerNode>("rewardsBackgroundContainer");
            _fillerAnimation = _buttonRewardsPopup.FindById<ControlNode>("fillerAnimation");
            _btnCollect = _buttonRewardsPopup.FindById<ButtonNode>("btnCollect");
            _milestoneTxt = _textAnimation.FindById<ContainerNode>("milestoneTxt");
            _superDashTxt = _textAnimation.FindById<SpriteNode>("superDashTxt");
            _numbersDailyDashCompleted = _textAnimation.FindById<ContainerNode>("numbersDailyDashCompleted");
            _completedAllDailyDashes = _textAnimation.FindById<ContainerNode>("completedAllDailyDashes");
            _nextMission = _textAnimation.FindById<ContainerNode>("nextMission");
            _stripColor = _rewardsBackgroundContainer.FindById<ControlNode>("stripColor");
            // The button label and the text nodes holding both label texts live under the collect
            // button.
            _texts = _btnCollect.FindById<ContainerNode>("texts");
            _onButtonTxt = _btnCollect.FindById<BitmapTextNode>("onButtonTxt");
            _newMilestoneReachedTxt = _milestoneTxt.FindById<BitmapTextNode>("newMilestoneReachedTxt");
            _completedTxtLine = _numbersDailyDashCompleted.FindById<BitmapTextNode>("completedTxtLine");
            _numbersDailyDash = _numbersDailyDashCompleted.FindById<ControlNode>("numbersDailyDash");
            _allDailyDashesTxt = _completedAllDailyDashes.FindById<BitmapTextNode>("allDailyDashesTxt");
            _youCompletedTxt = _completedAllDailyDashes.FindById<BitmapTextNode>("youCompletedTxt");
            _descriptionNextDash = _nextMission.FindById<BitmapTextNode>("descriptionNextDash");
            _nextDailyDash = _nextMission.FindById<ContainerNode>("nextDailyDash");
            _nextSuperDash = _nextMission.FindById<SpriteNode>("nextSuperDash");
            _txtContinue = _texts.FindById<BitmapTextNode>("txtContinue");
            _txtCollect = _texts.FindById<BitmapTextNode>("txtCollect");
            _firstDD = _numbersDailyDash.FindById<BitmapTextNode>("firstDD");
            _secondDD = _numbersDailyDash.FindById<BitmapTextNode>("secondDD");
            _thirdDD = _numbersDailyDash.FindById<BitmapTextNode>("thirdDD");
            _fourthDD = _numbersDailyDash.FindById<BitmapTextNode>("fourthDD");
            _fifthDD = _numbersDailyDash.FindById<BitmapTextNode>("fifthDD");
            _sixthDD = _numbersDailyDash.FindById<BitmapTextNode>("sixthDD");
            _moreDD = _numbersDailyDash.FindById<BitmapTextNode>("moreDD");
            _yourNextDailyDashTxt = _nextDailyDash.FindById<BitmapTextNode>("yourNextDailyDashTxt");

            // The base call comes after every field is assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// Exposes both label texts so callers can read them without reaching into the nodes.
        /// </summary>
        public string TxtContinueText => _txtContinue.GetVisualText();

        public string TxtCollectText => _txtCollect.GetVisualText();
    }
}
