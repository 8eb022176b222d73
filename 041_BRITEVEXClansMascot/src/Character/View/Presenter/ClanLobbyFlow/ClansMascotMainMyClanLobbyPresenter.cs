/*
 * Builds the clan lobby screen for the mascot character. The main view is attached to the holder,
 * and then child presenters are stacked on it for the timer, progress, character, speech balloon,
 * touch area and intro tutorial. Only the character's initialization is awaited; the others are
 * started in order and then run on their own. The progress and speech balloon presenters are kept
 * so the finished tutorial can drive them, and the character and balloon presenters are kept so a
 * touch can trigger one of their reactions. OnDispose removes the touch subscription made during
 * initialization.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Autofac;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Tutorial.View.Presenter;
using BRITEVEX.ClansMascot.Common.View.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.View.Presenter.ClanLobbyFlow
{
    internal class ClansMascotMainMyClanLobbyPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<ClansMascotMainMyClanLobbyPresenter>();

        /// <summary>
        /// Carries the container that the main view scene is attached to and unhidden in.
        /// </summary>
        internal class Parameters
        {
            public ContainerNode MainHolder { get; }

            public Parameters(ContainerNode mainHolder)
            {
                MainHolder = mainHolder;
            }
        }

        private readonly IClansMascotMainView _mainView;
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly ContainerNode _mainHolder;
        private readonly IRandomProvider _randomProvider;

        private ClansMascotCharacterPresenter _characterPresenter;
        private ClansMascotProgressPresenter _progressPresenter;
        private ClansMascotSpeechBalloonPresenter _speechBalloonPresenter;
        private ClansMascotIntroTutorialPresenter _introTutorialPresenter;
        private ClansMascotCharacterTouchPresenter _touchPresenter;
        /// <summary>
        /// Holds the reaction started by the last accepted touch. While it is still running,
        /// further touches are dropped, so animations and balloon texts never overlap.
        /// </summary>
        private Task _funOrBalloonTask;

        public ClansMascotMainMyClanLobbyPresenter(
            Parameters parameters,
            IClansMascotMainView mainView,
            IClansMascotCharacterContext mascotContext,
            IRandomProvider randomProvider)
        {
            _mainView = mainView;
            _mascotContext = mascotContext;
            _mainHolder = parameters.MainHolder;
            _randomProvider = randomProvider;
        }

        protected override async Task OnInitialize()
        {
            // The holder is shown and the view is reset to its default state before any child is
            // created, because each child is handed one of this view's sub-holders.
            _mainHolder.Hidden = false;
            _mainHolder.AddChild(_mainView.MainScene);
            _mainView.SetDefaultViewState();

            ShowMascotTimer();
            // ShowMascotProgress returns a task that is not awaited here. AddChild still assigns
            // _progressPresenter synchronously before that task's first await, so the tutorial
            // step can rely on it.
            ShowMascotProgress();
            // Awaiting the character means the balloon, touch and tutorial are added only after
            // the character is placed in its holder. If this presenter completes during the wait,
            // none of them are created.
            await ShowMascotCharacter();
            
            if (Completed)
            {
                return;
            }

            ShowMascotSpeechBalloon();
            AddCharacterTouch();
            // Started without awaiting, so OnInitialize returns while the tutorial presenter
            // resolves on its own.
            ShowMascotIntroTutorialIfNeeded();
        }

        private async Task ShowMascotIntroTutorialIfNeeded()
        {
            _introTutorialPresenter = AddChild<ClansMascotIntroTutorialPresenter>();
            // A true result shows the progress arrow and the tutorial balloon text. A false result
            // ends here, and so does completion during the wait.
            var isTutorialShowed = await _introTutorialPresenter.ObserveWithResult();

            if (Completed)
            {
                return;
            }

            if (isTutorialShowed)
            {
                IntroTutorialShowedAndFinished();
            }
        }

        /// <summary>
        /// Uses _progressPresenter and _speechBalloonPresenter, which OnInitialize creates before
        /// the tutorial presenter is added.
        /// </summary>
        private void IntroTutorialShowedAndFinished()
        {
            _progressPresenter.ShowIntroTutorialArrow();
            _speechBalloonPresenter.ShowSpeechBalloonWithTutorialText();
        }

        private void AddCharacterTouch()
        {
            var touchAreaParameters =
                new ClansMascotCharacterTouchPresenter.Parameters(_mascotContext.ClanId, _mainView.MascotTouchArea);
            _touchPresenter =
                AddChild<ClansMascotCharacterTouchPresenter, ClansMascotCharacterTouchPresenter.Parameters>(
                    touchAreaParameters);
            // This handler is removed again in OnDispose.
            _touchPresenter.MascotTouchEvent += OnMascotTouch;
        }

        /// <summary>
        /// async void because it is an event handler; the awaited reaction is tracked through
        /// _funOrBalloonTask rather than returned.
        /// </summary>
        private async void OnMascotTouch()
        {
            // A touch that arrives while the previous reaction is still unfinished is ignored.
            if (_funOrBalloonTask != null && !_funOrBalloonTask.IsCompleted)
            {
                return;
            }

            // Guard for a touch that comes before both presenters exist. In the normal order the
            // touch area is added after them, so reaching this only logs and returns.
            if (_characterPresenter == null || _speechBalloonPresenter == null)
            {
                Log.Error($"Cannot find animation for Mascot mood or speech balloon");
                return;
            }

            Func<Task>[] mascotMethods = new Func<Task>[]
            {
                _characterPresenter.PlayMascotFunMoodAnimation,
                _speechBalloonPresenter.ShowSpeechBalloonText
            };
            // The index is drawn from 0 to the array length. With two entries, index 0 plays the
            // fun mood animation and 1 shows a speech balloon text.
            var randomIndex = _randomProvider.GetInt(0, mascotMethods.Length);
            // The task is stored before it is awaited, so a touch during the reaction finds it
            // unfinished.
            _funOrBalloonTask = mascotMethods[randomIndex]();
            await _funOrBalloonTask;
        }

        private void ShowMascotSpeechBalloon()
        {
            var speechBalloonParameters =
                new ClansMascotSpeechBalloonPresenter.Parameters(_mainView.SpeechBalloonHolder);
            _speechBalloonPresenter =
                AddChild<ClansMascotSpeechBalloonPresenter, ClansMascotSpeechBalloonPresenter.Parameters>(
                    speechBalloonParameters);
        }

        private async Task ShowMascotCharacter()
        {
            var parameters = new ClansMascotCharacterPresenter.Parameters(_mascotContext.ClanId, null);
            _characterPresenter =
                AddChild<ClansMascotCharacterPresenter, ClansMascotCharacterPresenter.Parameters>(parameters);
            await _characterPresenter.ObserveInitialize();
            // If this presenter completed while the character was initializing, the character is
            // not placed into the view.
            if (Completed)
            {
                return;
            }
            _characterPresenter.AddCharacterInHolder(_mainView.MascotCharacterHolder);
        }

        private async Task ShowMascotProgress()
        {
            var progressParameters = new ClansMascotProgressPresenter.Parameters(
                _mainView.MascotProgressHolder,
                _mascotContext.ClanId);
            _progressPresenter =
                AddChild<ClansMascotProgressPresenter, ClansMascotProgressPresenter.Parameters>(progressParameters);
            await _progressPresenter.ObserveInitialize();
        }

        private void ShowMascotTimer()
        {
            var timerParameters = new ClansMascotTimerPresenter.Parameters(_mainView.MascotTimerHolder);
            AddChild<ClansMascotTimerPresenter, ClansMascotTimerPresenter.Parameters>(timerParameters);
        }

        protected override void OnDispose()
        {
            // Null when initialization stopped before AddCharacterTouch, for example after
            // completion during the character wait.
            if (_touchPresenter != null)
            {
                _touchPresenter.MascotTouchEvent -= OnMascotTouch;
            }
        }
    }
}
