// Stand-in for the framework's communicator kinds (BRITEVEX.Contracts.Api.ServerCommunicatorType) that
// IServerCommunicatorBuilder.Build is asked for; Common, the default, is first.
namespace BRITEVEX.Contracts.Api
{
    public enum ServerCommunicatorType
    {
        Common,
        Simple,
        Main,
        ClientApi,
        Coupon,
        Composite,
        /// <summary>A service on the internet whose answers are the data itself (the login service).</summary>
        InternetCommunicator,
        /// <summary>The device registration service.</summary>
        RegistrationService,
        General,
        HttpRegional
    }
}
