// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.Model.ModelExtensions is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.Model
{
    public static partial class ModelExtensions
    {
        public static dynamic GetClanModel(this global::BRITEVEX.Clans.API.Interfaces.Service.IClansService self, string arg0) => default;
        public static dynamic GetClanUserList(this global::BRITEVEX.Clans.API.Interfaces.Service.IClansService self, string arg0, global::Monosyne.Size arg1) => default;
    }
}
