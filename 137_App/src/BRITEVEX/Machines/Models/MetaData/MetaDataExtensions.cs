// Stand-in written from the program's callers: BRITEVEX.Machines.Models.MetaData.MetaDataExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Models.MetaData
{
    public static partial class MetaDataExtensions
    {
        public static bool IsCompatible(this global::BonusGame.Api.Model.Dto.BonusGameData self, global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData) => default;
    }
}
