// Written from the program's callers: BRITEVEX.Machines.Models.MetaData.MetaDataExtensions is used here but not held by this program.
// Two bonus game data are of the same game when type and skin match and neither names another server game (a data
// with no guid stands for the first game of its type).

namespace BRITEVEX.Machines.Models.MetaData
{
    public static partial class MetaDataExtensions
    {
        public static bool IsCompatible(this global::BonusGame.Api.Model.Dto.BonusGameData self, global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData) =>
            bonusGameData != null
            && self.Type == bonusGameData.Type
            && self.SkinId == bonusGameData.SkinId
            && (string.IsNullOrEmpty(self.Guid) || string.IsNullOrEmpty(bonusGameData.Guid) || self.Guid == bonusGameData.Guid);
    }
}
