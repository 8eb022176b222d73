/*
 * Implements one popup view that serves the intro, flow, complete, losing, auto-close and bubble
 * speech roles. It turns scene events, touches, the collect button and the space key into C#
 * events and exposes animation steps as methods. The "TimerStarted" event on dialogPopup raises
 * StartBubbleSpeechEvent and enables tapping to advance the dialog. Each closing-condition method
 * removes that tap handler and installs one closing trigger: stash hidden, collect clicked, or tap
 * and space. Every one of these triggers raises PopupClosing. Dispose raises Disposing and
 * detaches the input handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Monosyne;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface;
using BRITEVEX.CasinoGuard.Utils;

namespace BRITEVEX.CasinoGuard.ChallengePopup.View
{
    [SceneResource("CasinoGuard/Popups/Dialog/sceneDialogPopup@.object")]
    public partial class CasinoGuardChallengePopup :
        PopupV3<Unit>,
        ICasinoGuardIntroPopup,
        ICasinoGuardFlowPopup,
        BRITEVEX.Presenters.Presenter.IPresenterView,
        ICasinoGuardCompletePopup,
        ICasinoGuardLosingPopup,
        BRITEVEX.CasinoGuard.Utils.AutoClosePresenter.ICasinoGuardAutoCloseablePopup,
        BRITEVEX.CasinoGuard.Utils.BubbleSpeechPresenter.ICasinoGuardBubbleSpeechView
    {
        /// <summary>
        /// Latches a space press so that repeated KeyDown events raise PopupClosing only once until
        /// KeyUp clears it.
        /// </summary>
        private bool _spaceKeyPressed;
        /// <summary>
        /// Must be set through SetDialogLines before DialogLinesLength or SetDialogText is used.
        /// </summary>
        private string[] _dialogLines;

        public CasinoGuardChallengePopup(
            ContainerNode node,
            IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Registered once in the constructor, so only the first show animation enables dialog
            // taps through OnShowAnimationFinished.
            _dialogPopup.EventFilters.Add(new EventFilterByEventName("TimerStarted", OnShowAnimationFinished));
        }

        /// <summary>
        /// Empty default delegates let every event be raised without a null check.
        /// </summary>
        public event Action StartBubbleSpeechEvent = () => { };
        public event Action DialogClickedEvent = () => { };
        public event Action BubbleSpeechFinished = () => { };

        public event Action PopupOpened = () => { };
        public event Action PopupClosing = () => { };

        public event Action Disposing = () => { };

        public Game GameContainer => Game;
        public int DialogLinesLength => _dialogLines.Length;

        public string FallbackDialogLine => TxtDialogIntroErrorText;

        public string FallbackCompleteDialogLine => TxtDialogEndErrorText;

        public string FallbackLosingDialogLine => TxtDialogLosingEndErrorText;

        public event Action StartAutoCloseTimer = () => { };

        /// <summary>
        /// PopupOpened is raised before the auto-close timer starts, so presenters begin the
        /// opening animation first.
        /// </summary>
        public override void OnShow()
        {
            PopupOpened();
            StartAutoCloseTimer();
        }

        public void SetDialogLines(string[] dialogLines)
        {
            _dialogLines = dialogLines;
            // FirstOrDefault gives null for an empty array, so an empty set of lines shows no text
            // instead of throwing.
            SetDialogTextInternal(_dialogLines.FirstOrDefault());
        }

        public void SetDialogText(int currentDialogLine)
        {
            // The index must lie within the current lines; for example, with 3 lines only 0, 1 and
            // 2 are valid.
            SetDialogTextInternal(_dialogLines[currentDialogLine]);
        }

        public void FinishBubbleSpeech()
        {
            BubbleSpeechFinished();
        }

        public void SetCoinPrize(string prize)
        {
            _txtCoinsPrize.TextLineRenderer.Text = prize;
        }

        public void AddRewardIcons(List<AbstractNode> icons)
        {
            // Icons are added before the layout is chosen; for example, 0 icons selects coins
            // only, and 2 icons selects coins and SKUs.
            _skusPlace.AddSkuIconsToContainer(icons);
            if (icons.Count > 0)
            {
                RewardType_CoinsAndSKUs();
            }
            else
            {
                RewardType_Coins();
            }
        }

        public void SetBackground(AbstractNode node)
        {
            _placeBg.AddChild(node);
        }

        public void OpenClosedSafe()
        {
            Safe_OpenCloseSafe();
        }

        public void ShowRewards()
        {
            Stash_ShowFreeStash();
        }

        public void OpeningAnimation()
        {
            Safe_ShowCloseSafe();
        }

        public void OpeningCompleteAnimation()
        {
            Safe_StaticOpenSafe();
        }

        public void OpeningLosingAnimation()
        {
            Safe_StaticEmptySafe();
        }

        /// <summary>
        /// The losing condition closes the popup on any tap release or a space press. Unlike the
        /// other conditions, it also listens to the platform keyboard, and Dispose removes those
        /// handlers.
        /// </summary>
        public void SetLosingClosingCondition()
        {
            _touchScreen.TouchEvent -= OnTouchEvent;
            _touchScreen.TouchEvent += OnCloseLosingTouchEvent;
            Game.Platform.Keyboard.KeyDown += OnCloseLosingKeyboardKeyDown;
            Game.Platform.Keyboard.KeyUp += OnCloseLosingKeyboardKeyUp;
        }

        /// <summary>
        /// Returns a task tied to the stash state machine, so callers can await the won stash
        /// animation with cancellation.
        /// </summary>
        public Task ShowCompleteRewards(CancellationToken cancellationToken)
        {
            return _stash.PostStateMachineEventAsync("showWonStash", cancellationToken);
        }

        public void HideCharacters()
        {
            CharactersItems_HideCharacters();
        }

        public void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// The popup closes only after the stash reports "FreeStashHidden". This filter is added on
        /// every call and is not removed in Dispose.
        /// </summary>
        public void SetClosingCondition()
        {
            _touchScreen.TouchEvent -= OnTouchEvent;
            _stash.EventFilters.Add(new EventFilterByEventName("FreeStashHidden", OnFreeStashHidden));
        }

        /// <summary>
        /// Closing waits for the collect button; OnBtnCollectClicked disables it after the first
        /// click.
        /// </summary>
        public void SetCompleteClosingCondition()
        {
            _touchScreen.TouchEvent -= OnTouchEvent;
            _btnCollect.Clicked += OnBtnCollectClicked;
        }

        public Task CloseAnimation(CancellationToken cancellationToken)
        {
            return _safe.PostStateMachineEventAsync("closeOpenSafe", cancellationToken);
        }

        public Task CloseCompleteAnimation(CancellationToken cancellationToken)
        {
            return _stash.PostStateMachineEventAsync("hideWonStash", cancellationToken);
        }

        public Task HideBubbleSpeech(CancellationToken cancellationToken)
        {
            return _bubbleSpeech.PostStateMachineEventAsync("hideBubble", cancellationToken);
        }

        public Task ShowBubbleSpeech(CancellationToken cancellationToken)
        {
            return _bubbleSpeech.PostStateMachineEventAsync("showBubble", cancellationToken);
        }

        public void SetIdleCharacters()
        {
            Bear_IdleBear();
            Lucy_IdleLucy();
        }

        public void SetSadCharacters()
        {
            Bear_SadBear();
            Lucy_SadLucy();
        }

        /// <summary>
        /// Raises the same PopupClosing as user input, so presenters cannot tell an auto-close from
        /// a tap.
        /// </summary>
        public void AutoClosePopup()
        {
            PopupClosing();
        }

        /// <summary>
        /// Overridden empty, so the back button does not close this popup.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Removing a handler that was never added is a no-op for C# events, so every handler is
        /// detached whichever closing condition was used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Disposing();
                _touchScreen.TouchEvent -= OnTouchEvent;
                _touchScreen.TouchEvent -= OnCloseLosingTouchEvent;
                _btnCollect.Clicked -= OnBtnCollectClicked;
                Game.Platform.Keyboard.KeyDown -= OnCloseLosingKeyboardKeyDown;
                Game.Platform.Keyboard.KeyUp -= OnCloseLosingKeyboardKeyUp;
            }
        }

        private void SetDialogTextInternal(string text)
        {
            _txtDialog.TextBlockRenderer.Text = text;
        }

        private void OnFreeStashHidden()
        {
            PopupClosing();
        }

        private void OnShowAnimationFinished()
        {
            StartBubbleSpeechEvent();
            // Taps start advancing the dialog only once the show animation has posted
            // "TimerStarted".
            _touchScreen.TouchEvent += OnTouchEvent;
        }

        private void OnTouchEvent(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            // A tap counts on release; press and move events are ignored.
            if (touchEvent is UpEvent)
            {
                DialogClickedEvent();
            }
        }

        private void OnBtnCollectClicked()
        {
            // Disabling the button stops a second click from raising PopupClosing again.
            _btnCollect.Disabled = true;
            PopupClosing();
        }

        private void OnCloseLosingTouchEvent(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
            {
                PopupClosing();
            }
        }

        private void OnCloseLosingKeyboardKeyUp(KeyEvent keyEvent)
        {
            // Clears the latch only on a space release after a counted press, re-arming the next
            // press.
            if (keyEvent.KeyCode == Keys.Space && _spaceKeyPressed)
            {
                _spaceKeyPressed = false;
            }
        }

        private void OnCloseLosingKeyboardKeyDown(KeyEvent keyEvent)
        {
            // The first KeyDown for space closes the popup; repeats while the key is held are
            // ignored until KeyUp.
            if (keyEvent.KeyCode == Keys.Space && !_spaceKeyPressed)
            {
                _spaceKeyPressed = true;
                PopupClosing();
            }
        }
    }
}
