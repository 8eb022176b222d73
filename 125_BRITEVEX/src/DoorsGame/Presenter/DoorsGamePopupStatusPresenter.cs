/*
 * Puts the status popup into preview mode for an inactive board and into intro mode otherwise. It
 * records the tutorial flag in the DoorsGameSettings passed to its constructor.
 */
using System;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.Presenter
{
    public class DoorsGamePopupStatusPresenter : PresenterBase<IDoorsGamePopupStatusView>
    {
        private readonly DoorsGameSettings _settings;
        public event Action InactiveStateClicked = delegate { };
        public Action<bool> IntroFinished = delegate { };

        public DoorsGamePopupStatusPresenter(PresenterParameters parameters, DoorsGameSettings settings)
            : base(parameters)
        {
            _settings = settings;
            View.InactiveStateClicked += () => InactiveStateClicked();
        }

        public void SetPopupMode(BoardStatus status)
        {
            if (status == BoardStatus.Inactive)
            {
                View.SetPreviewMode();
                return;
            }

            // The flag is read before it is set below, so IntroFinished reports whether the
            // tutorial had already been shown before this popup. For example, it reports false on
            // the first intro and true afterwards.
            bool tutorialShown = _settings.WasTutorialShown;
            View.IntroFinished += () => IntroFinished(tutorialShown);
            View.SetIntroMode();

            if (!_settings.WasTutorialShown)
            {
                _settings.SetTutorialWasShown();
            }
        }
    }
}
