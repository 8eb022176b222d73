/*
 * Shows a level-up reward popup: the reward counts up from zero while the level text steps from
 * FromLevel to ToLevel, and collecting hands the reward to a balance animation. WithData must run
 * before the popup opens, because both Opened handlers and the closing path read _rewardInfo.
 * WithData also resets visuals and builds a fresh BalanceIndicationAnimator, whose
 * RunUpdateBalance event moves TotalReward into the balance. Collect, X and the back button all
 * call CollectAndClose, guarded by _isClosed. That method raises OnClosing and runs the balance
 * animation. The popup itself ends through CloseWithResult, which reports the checkbox state as
 * the result.
 */
using System;
using ContentSystem.Scenes.Resources;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.GameSettings;
using BRITEVEX.Jackpot.Model;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Settings;
using SF.Common.UI;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Utils;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Jackpot.UI
{
    [SceneResource("Jackpot/SuperJackpotLevelUpPopup/sceneLevelUpPopup@.object", ScreenConstructor.Coordinates)]
    public class SuperJackpotLevelUpPopup : PopupV3<SharingPopupResult>, IBalanceIndication
    {
        /// <summary>
        /// Raised with TotalReward when the reward is collected. The _isClosed guard limits it to
        /// once per WithData preparation.
        /// </summary>
        public event Action<double> OnClosing = delegate { };
        /// <summary>
        /// Length of the reward count-up given to the animator's interpolation.
        /// </summary>
        private const float RewardAnimationDuration = 2000f;
        /// <summary>
        /// Delay in milliseconds between level steps, so going from level 3 to 6 takes three waits,
        /// 2100 ms in all.
        /// </summary>
        private const int LevelShowingInterval = 700;

        private readonly IBalanceUpdater _balance;
        private readonly BalanceIndicationSettings _balanceIndicationSettings;
        private readonly Animator _animator;
        private JackpotLevelUpRewardModel _rewardInfo;
        private BalanceIndicationAnimator _balanceIndicationAnimator;
        private CheckBoxStateDecorator _checkBoxStateDecorator;
        /// <summary>
        /// Set by CollectAndClose and cleared by PreparePopup. It stops the level loop and makes
        /// repeated collect clicks do nothing.
        /// </summary>
        private bool _isClosed;

        /// <summary>
        /// These public node fields are filled by InitializeComponents from the scene's ids. The
        /// constructor subscribes to the buttons, so the fields must already be set when the base
        /// constructor returns.
        /// </summary>
        public ControlNode _dialog;
        public ControlNode _timerAmount;
        public ControlNode _money;
        public ControlNode _sound_money;
        public ControlNode _textAnim;
        public CheckBoxNode _checkBox;
        public BitmapTextNode _txtShareWith;
        public ContainerNode _coinsReward;
        public BitmapTextNode _txtYourReward;
        public BitmapTextNode _nextRewardTxt;
        public ButtonNode _collectBtn;
        public ButtonNode _xBtn;
        public ContainerNode _currentLevel;
        public BitmapTextNode _coinsRewardCoinsReward;
        public BitmapTextNode _levelTxt;

        public SuperJackpotLevelUpPopup(ContainerNode rootNode, IHierarchicContentManager contentManager, 
            BalanceIndicationSettings balanceIndicationSettings, IBalanceUpdater balance)
            : base(rootNode, contentManager)
        {
            _balance = balance;
            _balanceIndicationSettings = balanceIndicationSettings;
            _collectBtn.Clicked += CollectAndClose;
            _xBtn.Clicked += CollectAndClose;
            // Driven by the popup's own frame pulse and disposed in Dispose.
            _animator = new Animator(FramePulse);
            // Both handlers are async void, so the reward count-up and the level stepping run side
            // by side after opening.
            Opened += AnimateRewardAmount;
            Opened += AnimateLevel;
        }

        /// <summary>
        /// PreparePopup runs before _rewardInfo is assigned. This works because the
        /// RunUpdateBalance lambda reads the field only when the event fires, not when it is
        /// created.
        /// </summary>
        public SuperJackpotLevelUpPopup WithData(JackpotLevelUpRewardModel data)
        {
            PreparePopup();
            _rewardInfo = data;
            _levelTxt.TextLineRenderer.Text = data.FromLevel.ToCommaSeparatedString();
            _nextRewardTxt.TextLineRenderer.Text = data.NextReward.ToCommaSeparatedString();
            return this;
        }

        /// <summary>
        /// Optional step; without it _checkBoxStateDecorator stays null and OnShow skips the
        /// checkbox refresh.
        /// </summary>
        public SuperJackpotLevelUpPopup WithShareValueHolder(SettingProperty<bool> shareValueHolder)
        {
            _checkBoxStateDecorator = new CheckBoxStateDecorator(shareValueHolder, _checkBox);
            return this;
        }

        public override void OnShow()
        {
            _checkBoxStateDecorator?.UpdateCheckBoxState();
        }

        /// <summary>
        /// Resets the dialog, money and sound states and re-enables the inputs, so a popup shown
        /// again after an earlier close starts clean.
        /// </summary>
        private void PreparePopup()
        {
            Dialog_ShowPopup();
            Sound_money_Off();
            Money_Off();
            _isClosed = false;
            _collectBtn.Disabled = false;
            _xBtn.Disabled = false;
            _checkBox.Disabled = false;
            
            // The previous animator is disposed before it is replaced, so each preparation leaves
            // only one animator wired to _balance.
            _balanceIndicationAnimator?.Dispose();
            _balanceIndicationAnimator = new BalanceIndicationAnimator(_balanceIndicationSettings, BalanceIndicationScreen.LevelUp, this, this);
            // The lambda captures the field rather than the value, so it uses whatever _rewardInfo
            // holds when the event fires.
            _balanceIndicationAnimator.RunUpdateBalance += duration => _balance.DecreaseDelta(_rewardInfo.TotalReward, duration);
        }

        private async void AnimateRewardAmount()
        {
            // The count-up starts only after the timer node's "start" event completes.
            await _timerAmount.PostStateMachineEventAsync("start");
            
            // Interpolates linearly from 0 to TotalReward and writes comma-separated text on each
            // step. With TotalReward 10000, halfway through it shows 5,000.
            _animator.Interpolation(RewardAnimationDuration, 0, _rewardInfo.TotalReward,
                r =>  _coinsRewardCoinsReward.TextLineRenderer.Text = r.ToCommaSeparatedString(),
                MathHelper.LinearInterpolation);
        }
        
        /// <summary>
        /// With FromLevel 3 and ToLevel 5 the loop waits 700 ms, shows 4, waits again, shows 5, and
        /// then ends. A close stops the loop early.
        /// </summary>
        private async void AnimateLevel()
        {
            var levelValue = _rewardInfo.FromLevel;

            while (levelValue < _rewardInfo.ToLevel && !_isClosed)
            {
                await GameTimer.Wait(TimeSpan.FromMilliseconds(LevelShowingInterval), FramePulse);
                // Rechecked after the wait because the popup may have been closed during it;
                // CollectAndClose has already written ToLevel.
                if (!_isClosed)
                {
                    _levelTxt.TextLineRenderer.Text = (++levelValue).ToCommaSeparatedString();
                    TextAnim_ShowText();
                }
            }
        }

        protected override void OnBackButton()
        {
            CollectAndClose();
        }

        /// <summary>
        /// The first call marks the popup closed and jumps the level text to ToLevel, skipping any
        /// steps not yet shown. It then raises OnClosing and awaits the balance animation; later
        /// calls do nothing.
        /// </summary>
        private async void CollectAndClose()
        {
            if (!_isClosed)
            {
                _isClosed = true;
                _levelTxt.TextLineRenderer.Text = _rewardInfo.ToLevel.ToCommaSeparatedString();
                OnClosing(_rewardInfo.TotalReward);
                await _balanceIndicationAnimator.ShowAnim();
            }
        }

        /// <summary>
        /// _balanceIndicationAnimator is created only in PreparePopup, so it exists only once
        /// WithData has run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Opened -= AnimateRewardAmount;
                Opened -= AnimateLevel;
                _animator.Dispose();
                _balanceIndicationAnimator.Dispose();
                _checkBoxStateDecorator?.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        public void FadeOutAction()
        {
            Dialog_FadeOutPopup();
        }

        public void MoneyAnim()
        {
            Money_On();
        }

        public void PlayCoinsSound()
        {
            Sound_money_Play();
        }

        /// <summary>
        /// Locks all three inputs; PreparePopup unlocks them on the next preparation.
        /// </summary>
        public void DisableButtons()
        {
            _collectBtn.Disabled = true;
            _xBtn.Disabled = true;
            _checkBox.Disabled = true;
        }

        /// <summary>
        /// Ends the popup through DoClose with a SharingPopupResult.
        /// </summary>
        public void CloseWithResult()
        {
            // A checked box reports Share and an unchecked box reports Default.
            DoClose(_checkBox.Checked ? SharingPopupResult.Share : SharingPopupResult.Default);
        }

        /// <summary>
        /// Builds a configuration with no fade-out, where the balance animation fills the time left
        /// after the balance update starts. For example, a common duration of 3000 and a start time
        /// of 1000 give 2000, and the cast truncates any fraction.
        /// </summary>
        public BalanceIndicationConfiguration GetBalanceIndicationConfiguration()
        {
            var balanceIndicationconf = new BalanceIndicationConfiguration();
            balanceIndicationconf.FadeOutDuration = 0;
            balanceIndicationconf.BalanceAnimDuration = (int)(balanceIndicationconf.AnimCommonDuration -
                                                             balanceIndicationconf.StartBalanceUpdateTime);
            return balanceIndicationconf;
        }

        /// <summary>
        /// These helpers post named events to the scene state machines, so each string must match
        /// an event defined on that node.
        /// </summary>
        public void Dialog_ShowPopup()
        {
            _dialog.PostStateMachineEvent("ShowPopup");
        }

        public void Dialog_FadeOutPopup()
        {
            _dialog.PostStateMachineEvent("FadeOutPopup");
        }

        public void TextAnim_StaticText()
        {
            _textAnim.PostStateMachineEvent("StaticText");
        }

        public void TextAnim_ShowText()
        {
            _textAnim.PostStateMachineEvent("ShowText");
        }

        public void CheckBox_NoSoundHover()
        {
            _checkBox.PostStateMachineEvent("noSoundHover");
        }

        public void CheckBox_YesSoundHover()
        {
            _checkBox.PostStateMachineEvent("yesSoundHover");
        }

        public void CheckBox_Up()
        {
            _checkBox.PostStateMachineEvent("up");
        }

        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        public void XBtn_NoSoundHover()
        {
            _xBtn.PostStateMachineEvent("noSoundHover");
        }

        public void XBtn_YesSoundHover()
        {
            _xBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void XBtn_Up()
        {
            _xBtn.PostStateMachineEvent("up");
        }

        public void TimerAmount_Default()
        {
            _timerAmount.PostStateMachineEvent("default");
        }

        public void TimerAmount_Start()
        {
            _timerAmount.PostStateMachineEvent("start");
        }

        public void Money_Off()
        {
            _money.PostStateMachineEvent("off");
        }

        public void Money_On()
        {
            _money.PostStateMachineEvent("on");
        }

        public void Sound_money_Off()
        {
            _sound_money.PostStateMachineEvent("off");
        }

        public void Sound_money_Play()
        {
            _sound_money.PostStateMachineEvent("play");
        }

        /// <summary>
        /// The lookups run in dependency order: _dialog before its children, _textAnim before
        /// _currentLevel, and _currentLevel before _levelTxt. The base initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dialog = _sceneObject.FindById<ControlNode>("dialog");
            _timerAmount = _sceneObject.FindById<ControlNode>("TimerAmount");
            _money = _sceneObject.FindById<ControlNode>("money");
            _sound_money = _sceneObject.FindById<ControlNode>("sound_money");
            _textAnim = _dialog.FindById<ControlNode>("TextAnim");
            _checkBox = _dialog.FindById<CheckBoxNode>("CheckBox");
            _txtShareWith = _dialog.FindById<BitmapTextNode>("txtShareWith");
            _coinsReward = _dialog.FindById<ContainerNode>("CoinsReward");
            _txtYourReward = _dialog.FindById<BitmapTextNode>("txtYourReward");
            _nextRewardTxt = _dialog.FindById<BitmapTextNode>("NextRewardTxt");
            _collectBtn = _dialog.FindById<ButtonNode>("CollectBtn");
            _xBtn = _dialog.FindById<ButtonNode>("XBtn");
            _currentLevel = _textAnim.FindById<ContainerNode>("CurrentLevel");
            // The id "CoinsReward" belongs to both the container and the text inside it. Searching
            // from _coinsReward finds the text node.
            _coinsRewardCoinsReward = _coinsReward.FindById<BitmapTextNode>("CoinsReward");
            _levelTxt = _currentLevel.FindById<BitmapTextNode>("LevelTxt");
            base.InitializeComponents();
        }
    }
}
