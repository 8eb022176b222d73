// Stand-in written from the program's callers: BRITEVEX.ContributiveBonus.Api.ApiExtensions is used here but not held by this program.

namespace BRITEVEX.ContributiveBonus.Api
{
    public static partial class ApiExtensions
    {
        public static dynamic GetRawData(this global::BRITEVEX.Chips.Api.Service.IChipsService self, string[] chipsServiceRequestKeys) => default;
    }
}
