// Stand-in for the framework's club exchange rate refresh (BRITEVEX.Shared.SlotoClub.Command.UpdateSlotoClubExchangeRateDataCommand):
// the club's rates are not in the tree; the session's club model keeps the points of each payment value it was given.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.Common.Model;

namespace BRITEVEX.Shared.SlotoClub.Command
{
    public class UpdateSlotoClubExchangeRateDataCommand
    {
        private readonly GameSession _gameSession;

        public UpdateSlotoClubExchangeRateDataCommand(GameSession gameSession)
        {
            _gameSession = gameSession;
        }

        /// <summary>Makes the club points of each payment value readable (none known yet: 0).</summary>
        public Task Execute(double[] paymentValues)
        {
            foreach (var value in paymentValues)
                _gameSession.SlotoClubModelRepository.AddPaymentValue(value);
            return Task.CompletedTask;
        }
    }

    public class UpdateSlotoClubExchangeRateDataCommandModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UpdateSlotoClubExchangeRateDataCommand>();
        }
    }
}
