/*
 * Starts the duplicates-conversion flow for a context and completes with a bool outcome.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command
{
    internal interface IStartConversionDuplicatesCommand
    {
        Task<bool> Execute(IConversionDuplicatesContext context);
    }
}
