// The program's own contract of 125/TrophyMachine's skin choice, written from its callers (TrophyMachineRootPresenter).
using BRITEVEX.Viper.Extensions.Skins;

namespace BRITEVEX.TrophyMachine.Game.SkinBuilder
{
    /// <summary>Picks the trophy machine's skin.</summary>
    public interface ITrophySkinBuilderProvider
    {
        ISkinBuilder GetSkinBuilder(string skinId);
    }
}
