/*
 * Attaches the injected speech balloon view to its holder on initialize and decides what the
 * balloon says. ShowSpeechBalloonText picks one of the view's texts at random, sets it, and hands
 * back the view's show task so callers can await the balloon. ShowSpeechBalloonWithTutorialText
 * leaves the choice of text to the view.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    internal class ClansMascotSpeechBalloonPresenter : PresenterBase
    {
        private readonly IClansMascotSpeechBalloonView _speechBalloonView;
        private readonly ContainerNode _speechBalloonHolder;
        private readonly IRandomProvider _randomProvider;

        public ClansMascotSpeechBalloonPresenter(
            IClansMascotSpeechBalloonView speechBalloonView,
            Parameters parameters,
            IRandomProvider randomProvider)
        {
            _speechBalloonView = speechBalloonView;
            _randomProvider = randomProvider;
            _speechBalloonHolder = parameters.SpeechBalloonHolder;
        }

        protected override Task OnInitialize()
        {
            _speechBalloonHolder.AddChild(_speechBalloonView.GetView);
            return Task.CompletedTask;
        }

        public Task ShowSpeechBalloonText()
        {
            var speechBalloonTexts = _speechBalloonView.GetSpeechBalloonTexts;

            // The index is drawn between 0 and the text count. For the lookup to stay in range,
            // GetInt has to treat the upper bound as exclusive, so three texts give 0, 1 or 2.
            var index = _randomProvider.GetInt(0, speechBalloonTexts.Length);
            _speechBalloonView.ShowSpeechBalloonText(speechBalloonTexts[index]);
            // The text is set before the balloon is shown, and the show task is returned without
            // being awaited, so waiting for it is up to the caller.
            return _speechBalloonView.ShowSpeechBalloon();
        }

        public void ShowSpeechBalloonWithTutorialText()
        {
            _speechBalloonView?.ShowSpeechBalloonWithTutorialText();
        }

        protected override void OnDispose()
        {
        }

        internal class Parameters
        {
            public Parameters(ContainerNode speechBalloonHolder)
            {
                SpeechBalloonHolder = speechBalloonHolder;
            }

            public ContainerNode SpeechBalloonHolder { get; }
        }
    }
}
