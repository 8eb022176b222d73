// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using Monosyne.Ext;
using BRITEVEX.AceMachine.AlbumIndication.Interactor;
using BRITEVEX.AceMachine.AlbumIndication.View;
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.AlbumIndication.Presenter
{
    /// <summary>Shows, over the machine, that its album is archived (by the album's name); completes when it closes.</summary>
    internal class AceMachineAlbumIndicationPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IAceMachineAlbumIndicationView _view;
        private readonly IAceMachineAlbumIndicationInteractor _interactor;

        public AceMachineAlbumIndicationPresenter(IViewContext viewContext, IAceMachineAlbumIndicationView view,
            IAceMachineAlbumIndicationInteractor interactor)
        {
            _viewContext = viewContext.CreateChild();
            _view = view;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            _view.SetAlbumName(_interactor.GetAlbumName());
            _viewContext.ShowModal(_view, DisposeToken).Then(_ => Complete(), DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.DisposeIfNotNull();
        }
    }
}
