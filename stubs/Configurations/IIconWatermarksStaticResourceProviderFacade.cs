// Stand-in written from the program's callers: Configurations.IIconWatermarksStaticResourceProviderFacade is used here but not held by this program.

namespace Configurations
{
    public partial interface IIconWatermarksStaticResourceProviderFacade
    {
    }
}
