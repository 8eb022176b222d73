/*
 * Builds the duplicates-conversion presentation from its context; unlike the plain builders, the
 * root it returns carries a bool result.
 */
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Bootstrap
{
    internal interface IConversionDuplicatesBuilder
    {
        PresentationRootWithResult<bool> Build(
            IConversionDuplicatesContext context);
    }
}
