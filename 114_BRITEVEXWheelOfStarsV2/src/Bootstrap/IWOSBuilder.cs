/*
 * Builds the wheel game's presentation root for a context, which yields a boolean result.
 */
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.API.Context;

namespace BRITEVEX.WheelOfStarsV2.Bootstrap
{
    internal interface IWOSBuilder
    {
        PresentationRootWithResult<bool> Build(IWOSContext context);
    }
}
