/*
 * Contract for turning a character context into a mascot PresentationRoot.
 */
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.Bootstrap
{
    internal interface IClansMascotBuilder
    {
        PresentationRoot Build(IClansMascotCharacterContext characterContext);
    }
}
