// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage.IIconWatermarksStaticResourceProviderFacade is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage
{
    public partial interface IIconWatermarksStaticResourceProviderFacade
    {
    }
}
