/*
 * Declares one asynchronous command that takes an IWOSAvailabilityContext and resolves to a
 * WOSAvailabilityInfo.
 */
namespace BRITEVEX.WheelOfStarsV2.Root.Command
{
    using System.Threading.Tasks;
    using BRITEVEX.WheelOfStarsV2.Api;
    using BRITEVEX.WheelOfStarsV2.Api.Context;
    using BRITEVEX.WheelOfStarsV2.Api.Model;

    internal interface IGetWOSAvailabilityCommand
    {
        Task<WOSAvailabilityInfo> Execute(IWOSAvailabilityContext context);
    }
}
