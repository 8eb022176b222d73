/*
 * Takes a GetConversionDuplicatesInfoContext, a different context type from the start command's,
 * and asynchronously yields a ConversionAvailabilityInfo.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command
{
    internal interface IGetConversionAvailabilityCommand
    {
        Task<ConversionAvailabilityInfo> Execute(GetConversionDuplicatesInfoContext context);
    }
}
