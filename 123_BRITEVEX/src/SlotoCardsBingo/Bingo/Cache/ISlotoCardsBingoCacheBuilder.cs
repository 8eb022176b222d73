/*
 * Builds a PresentationRoot without parameters, unlike the gallery tutorial builder.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Cache
{
    public interface ISlotoCardsBingoCacheBuilder
    {
        PresentationRoot Build();
    }
}
