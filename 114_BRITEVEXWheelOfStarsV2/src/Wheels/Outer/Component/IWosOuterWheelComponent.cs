/*
 * Extends IWOSWheelComponent with an InitializeWheel overload that takes an extra bool, two
 * UpdateWheel overloads that differ only by an extra diffWheel WheelModel, and an asset setup
 * step; every member declared here resolves to Task<Unit>.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.Component
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
    using BRITEVEX.WheelOfStarsV2.Wheels.Common.Component;

    internal interface IWosOuterWheelComponent : IWOSWheelComponent
    {
        Task<Unit> InitializeWheel(
            WheelModel wheelModel,
            bool isRegularAmountShouldBeShown);

        Task<Unit> UpdateWheel(
            WheelModel wheelModel,
            WheelModel diffWheel,
            CancellationToken stopToken);

        Task<Unit> UpdateWheel(
            WheelModel wheelModel,
            CancellationToken stopToken);

        Task<Unit> SetupWinningWadgeAsset(WheelModel diffWheel, string winningWadgeAsset);
    }
}
