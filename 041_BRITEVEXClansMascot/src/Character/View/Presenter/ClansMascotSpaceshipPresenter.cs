/*
 * Attaches the injected spaceship view to the mascot intro holder on initialize. Each click on the
 * view's message button adds a ClansMascotIntroLetterPresenter child. The click handler is hooked
 * up in the constructor, so it is already live before initialization.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    internal class ClansMascotSpaceshipPresenter : PresenterBase
    {
        private readonly IClansMascotSpaceshipView _spaceshipView;
        private readonly ContainerNode _mascotIntroHolder;

        public ClansMascotSpaceshipPresenter(Parameters parameters, IClansMascotSpaceshipView spaceshipView)
        {
            _mascotIntroHolder = parameters.MascotIntroHolder;
            _spaceshipView = spaceshipView;
            _spaceshipView.MessageButtonClicked += OnMessageButtonClicked;
        }

        #region events

        private void OnMessageButtonClicked()
        {
            // Each click adds a child presenter of its own, with no parameters.
            AddChild<ClansMascotIntroLetterPresenter>();
        }

        #endregion

        protected override Task OnInitialize()
        {
            _mascotIntroHolder.AddChild(_spaceshipView.GetView);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        internal class Parameters
        {
            public Parameters(ContainerNode mascotIntroHolder)
            {
                MascotIntroHolder = mascotIntroHolder;
            }

            public ContainerNode MascotIntroHolder { get; }
        }
    }
}
