// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Widget.WidgetExtensions is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Widget
{
    public static partial class WidgetExtensions
    {
        public static global::System.Threading.Tasks.Task<global::BRITEVEX.Clans.API.Model.UserClanStatusesModel> GetUserClanStatuses(this global::BRITEVEX.Clans.API.Interfaces.Service.IClansService self) => default;
        public static global::System.Threading.Tasks.Task RefreshUserClanStatuses(this global::BRITEVEX.Clans.API.Interfaces.Service.IClansService self) => default;
    }
}
