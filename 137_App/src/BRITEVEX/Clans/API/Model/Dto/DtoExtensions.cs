// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.Dto.DtoExtensions is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model.Dto
{
    public static partial class DtoExtensions
    {
        public static dynamic FindClansIds(this global::BRITEVEX.Clans.API.Interfaces.Service.IClansService self, string phrase, int offset) => default;
        public static dynamic GetClanInfoList(this global::BRITEVEX.Clans.API.Interfaces.Service.IClansService self, dynamic clansIds) => default;
    }
}
