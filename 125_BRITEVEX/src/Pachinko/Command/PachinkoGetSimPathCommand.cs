/*
 * Asks the service for a fresh drop-ball result for a start socket, stores it in the storage's
 * game model and passes the dropped ball to PachinkoGetPathCommand. A missing board config, a
 * cancelled token or the service's Empty result each return PachinkoPath.Empty before the storage
 * is changed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Simulation.Model;
using XLog;

namespace BRITEVEX.Pachinko.Command
{
    public class PachinkoGetSimPathCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly PachinkoService _pachinkoService;
        private static readonly Logger Log = LogManager.Default.GetLogger("PachinkoGetSimPathCommand");

        public PachinkoGetSimPathCommand(ICommandFactory commandFactory, PachinkoService pachinkoService)
        {
            _commandFactory = commandFactory;
            _pachinkoService = pachinkoService;
        }

        public async Task<PachinkoPath> Execute(int startIndex, PachinkoDataStorage dataStorage, CancellationToken token)
        {
            if (dataStorage.BoardConfig == null)
            {
                Log.Info("Board config was not created.");
                return PachinkoPath.Empty;
            }
            
            PachinkoDropBallModel dropBallModel = await _pachinkoService.GetDropBallConfig(startIndex, dataStorage.GameModel.BoardType);
            if (token.IsCancellationRequested)
            {
                Log.Error($"Get drop ball config cancelled");
                return PachinkoPath.Empty;
            }
            
            // Failure is signalled by the shared Empty instance, so the check compares references,
            // not contents.
            if (ReferenceEquals(dropBallModel, PachinkoDropBallModel.Empty))
            {
                Log.Error($"Failed drop ball request");
                return PachinkoPath.Empty;
            }

            // The update runs first because the path command reads reward pins and board type from
            // this storage's game model.
            dataStorage.UpdateGameModel(dropBallModel);
            return await _commandFactory.Get<PachinkoGetPathCommand>().Execute(startIndex, dataStorage, dropBallModel.DroppedBall);
        }
    }
}
