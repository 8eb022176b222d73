// Stand-in written from the program's callers: Configurations.ConfigurationsExtensions is used here but not held by this program.

namespace Configurations
{
    public static partial class ConfigurationsExtensions
    {
        public static global::Monosyne.Scene.V3.AbstractNode GetResource(this global::BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage.IIconWatermarksStaticResourceProviderFacade self, string watermarkKey, int arg1, int reelId, int lineId, int drawId) => default;
    }
}
