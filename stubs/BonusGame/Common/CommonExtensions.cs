// Stand-in written from the program's callers: BonusGame.Common.CommonExtensions is used here but not held by this program.

namespace BonusGame.Common
{
    public static partial class CommonExtensions
    {
        public static global::System.Threading.Tasks.Task<global::BRITEVEX.Chips.Api.Model.ChipsDtoModel> GetState(this global::BRITEVEX.Chips.Api.Service.IChipsService self, string arg0) => default;
    }
}
