using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.SlotoCards.API.CommonEvents
{
    /// <summary>
    /// The first wheel of stars, asked about for collections before WOSV2Settings.MinimumSupportedCollection (the album
    /// asks the second wheel, "BRITEVEX.WheelOfStarsV2", from that collection on). The first wheel is not in this
    /// program: for those collections the wheel is off.
    /// </summary>
    public class GetWosActivationStateCommand : IGetWosActivationStateCommand
    {
        public Task<WosActivationState> Execute(int collectionId) =>
            Task.FromResult(new WosActivationState(false, false, 0));
    }

    public class GetWosActivationStateCommandModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GetWosActivationStateCommand>().As<IGetWosActivationStateCommand>().PreserveExistingDefaults();
        }
    }
}
