// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.IShowLevelUpCommand is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial interface IShowLevelUpCommand
    {
        global::System.Threading.Tasks.Task Execute(global::BRITEVEX.Machines.LevelUp.LevelUpPopupComponent arg0, global::BRITEVEX.LevelUp.API.Model.LevelUpPopupInfo levelUpInfo, global::BRITEVEX.Boosters.API.Model.LevelUpPromotionData arg2, global::System.Action<int> arg3);
    }
}
