/*
 * Holds one conversion presentation; getter and setter are marked CanBeNull, so null means none is
 * held.
 */
using JetBrains.Annotations;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command.Storage
{
    internal interface IConversionDuplicatesInstanceStorage
    {
        PresentationRootWithResult<bool> Presentation { [CanBeNull] get; [CanBeNull] set; }
    }
}
