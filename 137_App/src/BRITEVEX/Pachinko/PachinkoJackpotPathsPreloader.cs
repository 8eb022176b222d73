using System.Threading;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.Command;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko
{
    /// <summary>
    /// Fetches the jackpot balls' paths while the jackpot intro plays (written from its caller,
    /// PachinkoJackpotPlayerController): each ball's path is asked for from the socket it will drop from (round-robin
    /// over the sockets, as the drop loop does), which fills the storage's path cache that the drop loop then reads.
    /// </summary>
    public class PachinkoJackpotPathsPreloader
    {
        private readonly ICommandFactory _commandFactory;
        private CancellationTokenSource _cancellation;

        public PachinkoJackpotPathsPreloader(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public async void StartPreload(PachinkoDataStorage dataStorage, PachinkoJackpotResultModel jackpotResultModel, int socketCount)
        {
            CancelPreload();
            var cancellation = _cancellation = new CancellationTokenSource();
            for (var i = 0; i < jackpotResultModel.Balls.Length && !cancellation.IsCancellationRequested; i++)
                await _commandFactory.Get<PachinkoGetPathCommand>().Execute(i % socketCount, dataStorage, jackpotResultModel.Balls[i]);
        }

        public void CancelPreload()
        {
            _cancellation?.Cancel();
        }
    }
}
