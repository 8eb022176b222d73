/*
 * Runs the character selection popup and, once the user confirms, saves the choice to the profile
 * service and to the room service. WithRoomService has to be called before the controller starts,
 * because the start and selection paths read the room service and the starting character it
 * stores. OnStart loads the popup asset, creates the view and then the presenter, and subscribes
 * to the presenter's CharacterSelected. It then shows the view under a locked view context and
 * completes with Unit.Nothing once Show finishes. After each await the code checks
 * IsControllerAlive and stops if the controller has gone, and OnDispose unsubscribes and disposes
 * the view.
 */
using System.Threading;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using CharacterModel = BRITEVEX.Profile.API.Model.CharacterModel;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SocialLift.CharacterSelection.View;
using BRITEVEX.SocialLift.CharacterSelection.View.Presenter;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.CharacterSelection.Model;
using BRITEVEX.SocialLift.Service;
using XLog;

namespace BRITEVEX.SocialLift.CharacterSelection.Controller
{
	public class SocialLiftCharacterSelectionController : UIControllerWithResultBase
    {
	    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialLiftCharacterSelectionController));

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly GenericCommandProxy _commandProxy;

        /// <summary>
        /// This is not a constructor dependency. It is supplied later through WithRoomService,
        /// together with the starting character.
        /// </summary>
        private ISocialLiftRoomService _roomService;
        private SocialLiftCharacterSelectionPresenter _characterSelectionPresenter;
        private SocialLiftCharacterSelectionPopup _characterSelectionView;
        private CharacterType _currentCharacterType;

        public SocialLiftCharacterSelectionController(IUIFactory uiFactory,
            IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler,
            IPresenterFactory presenterFactory, GenericCommandProxy commandProxy) : base(uiFactory,
            overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            _commandProxy = commandProxy;
        }

        public void WithRoomService(ISocialLiftRoomService roomService, CharacterType currentCharacterType)
        {
            _roomService = roomService;
            _currentCharacterType = currentCharacterType;
        }
        
        protected override void OnInitialize() {}

        protected override async void OnStart()
        {
            _characterSelectionPresenter = await CreateSelectionPresenter();
            // The controller can be stopped or disposed while the view loads, and returning here
            // avoids working on a dead controller.
            if(!IsControllerAlive)
                return;

            // Null means the asset request failed or the view could not be created. Cancel ends
            // the controller without a result.
            if(_characterSelectionPresenter == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Social lift. Selection presenter was not created");
                Cancel();
                return;
            }

            _characterSelectionPresenter.CharacterSelected += CharacterSelected;
            // The lock wait uses CancellationToken.None, so disposal does not cut it short, while
            // the showing itself follows DisposeToken.
            using(var viewContext = await ViewContext.Lock(CancellationToken.None))
            {
                await viewContext.Show(
                    _characterSelectionView,
                    DisposeToken,
                    SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());
            }

            Complete(Unit.Nothing);
        }

        private async void CharacterSelected(CharacterType characterType)
        {
            var notifyServer = true;
            // The enum value is sent as a decimal string, e.g. a type whose value is 3 becomes
            // "3". An Empty reply from the profile command counts as a failed save.
            if (await SetCharacter(((int) characterType).ToString()) == CharacterModel.Empty)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "CharacterId does not save on user service");
                notifyServer = false;
            }

            if(!IsControllerAlive)
                return;

            // The room service is updated even when the save failed, with notifyServer set to
            // false in that case.
            await _roomService.UpdateOwnCharacter(characterType, notifyServer, DisposeToken);

            if(!IsControllerAlive)
                return;
            
            // Close plays the popup's hide animation and then closes it.
            _characterSelectionPresenter.Close();
        }
        
        private async System.Threading.Tasks.Task<CharacterModel> SetCharacter(string profileModels)
        {
            var param = new CharacterParam(profileModels);
            // The profile module's SetCharacter command is reached by name through the generic
            // proxy.
            return (CharacterModel) await _commandProxy.Execute("BRITEVEX.Profile", "SetCharacter", param);
        }
        
        protected override void OnStop() {}

        protected override void OnDispose()
        {
            // The presenter is null if OnStart stopped before creating it.
            if(_characterSelectionPresenter != null)
                _characterSelectionPresenter.CharacterSelected -= CharacterSelected;
            _characterSelectionView?.Dispose();
        }
        
        private async System.Threading.Tasks.Task<SocialLiftCharacterSelectionPresenter> CreateSelectionPresenter()
        {
            // View creation follows StopToken, while the later showing step follows DisposeToken.
            _characterSelectionView = await CreateView(StopToken, ViewContext);
            if(!IsControllerAlive || _characterSelectionView == null)
                return null;
            
            var selectionModel = new SocialLiftCharacterSelectionModel(_currentCharacterType);
            // The presenter's constructor subscribes to the view's events and highlights the
            // starting character, so the view must exist before this call.
            return _presenterFactory.CreateWithParam<
                SocialLiftCharacterSelectionPresenter,
                View.Contract.ISocialLiftSelectionScreenView,
                SocialLiftCharacterSelectionModel>(_characterSelectionView, selectionModel);
        }

        private async System.Threading.Tasks.Task<SocialLiftCharacterSelectionPopup> CreateView(
            CancellationToken token, IViewContext viewContext)
        {
            // Resolves false when the "social_lift_character_selection" asset is not available,
            // and the null checks above then end the start path.
            if(!await _assetsHandler.RequestAndWait("social_lift_character_selection", token, viewContext, OverlayFactory))
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Social lift loading asset wasn't loaded");
                return null;
            }

            return await UIFactory.CreateAndInitializeAsync<SocialLiftCharacterSelectionPopup>(token);
        }
    }
}
