// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model.ModelExtensions is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public static partial class ModelExtensions
    {
        public static global::BRITEVEX.CommonViews.Popups.GenericErrorPopup ConnectionLostRewardsError(this global::BRITEVEX.CommonViews.Popups.GenericErrorPopup self) => default;
        public static global::BRITEVEX.CommonViews.Popups.GenericErrorPopup SomethingWentWrongRewardsError(this global::BRITEVEX.CommonViews.Popups.GenericErrorPopup self) => default;
    }
}
