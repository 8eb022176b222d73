/*
 * Shows the mascot preview on the clan lobby. On initialize it unhides the main holder, adds the
 * main view's scene to it and resets the view to its default state. It then adds a
 * ClansMascotCharacterPresenter for the context's clan id. Once that child has initialized, it
 * places the character into the main view's character holder. Initialization of this presenter
 * finishes only after the character is placed or the presenter has completed.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Common.View.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using SF.Common.UI;
using XLog;

namespace BRITEVEX.ClansMascot.Character.View.Presenter.PreviewClanFlow
{
    /// <summary>
    /// This presenter encapsulates MascotMainPreviewClanLobby logic.
    /// Responsible for showing MascotMain view in the Holder.
    /// MascotMainPreviewClanLobby is mascot preview on clan_lobby screen.
    /// </summary>
    internal class ClansMascotMainPreviewClanLobbyPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotMainPreviewClanLobbyPresenter));

        private readonly IClansMascotMainView _mainView;
        private readonly IClansMascotCharacterContext _mascotContext;
        
        private readonly ContainerNode _mainHolder;
        private ClansMascotCharacterPresenter _characterPresenter;

        public ClansMascotMainPreviewClanLobbyPresenter(
            Parameters parameters,
            IClansMascotMainView mainView,
            IClansMascotCharacterContext mascotContext)
        {
            _mainView = mainView;
            _mascotContext = mascotContext;
            _mainHolder = parameters.MainHolder;
        }

        protected override async Task OnInitialize()
        {
            _mainHolder.Hidden = false;
            _mainHolder.AddChild(_mainView.MainScene);
            // The default state is applied after the scene is attached and before the character
            // starts loading.
            _mainView.SetDefaultViewState();
            await ShowMascotCharacter();
        }

        private async Task ShowMascotCharacter()
        {
            // The clan id comes from the injected character context, not from Parameters.
            var parameters = new ClansMascotCharacterPresenter.Parameters(_mascotContext.ClanId);
            _characterPresenter = AddChild<ClansMascotCharacterPresenter, ClansMascotCharacterPresenter.Parameters>(parameters);
            // This waits only for the child's initialization, not its completion, so the character
            // can be placed while the child keeps running.
            await _characterPresenter.ObserveInitialize();
            if (Completed)
            {
                // no need to clean because it's destroyed by Viper
                return;
            }

            // The character is placed only while this presenter is still running.
            _characterPresenter.AddCharacterInHolder(_mainView.MascotCharacterHolder);
        }

        protected override void OnDispose()
        {
        }

        internal class Parameters
        {
            /// <summary>Holder for clans_mascot_main_intro</summary>
            public ContainerNode MainHolder { get; }

            public Parameters(ContainerNode mainHolder)
            {
                MainHolder = mainHolder;
            }
        }
    }
}
