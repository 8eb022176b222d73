// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using BRITEVEX.AceMachine.API.Context;

namespace BRITEVEX.AceMachine.AlbumIndication.Interactor
{
    /// <summary>The name of the album the machine was opened for.</summary>
    internal class AceMachineAlbumIndicationInteractor : IAceMachineAlbumIndicationInteractor
    {
        private readonly IAceMachineContext _context;

        public AceMachineAlbumIndicationInteractor(IAceMachineContext context)
        {
            _context = context;
        }

        public string GetAlbumName() => _context.Name;
    }
}
