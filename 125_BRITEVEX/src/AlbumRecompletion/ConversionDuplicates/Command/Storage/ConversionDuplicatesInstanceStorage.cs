/*
 * Holds the single current conversion presentation, so StartConversionDuplicatesCommand can
 * dispose an unfinished one before starting another.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command.Storage
{
    internal class ConversionDuplicatesInstanceStorage : IConversionDuplicatesInstanceStorage
    {
        public PresentationRootWithResult<bool> Presentation { get; set; }
    }
}
