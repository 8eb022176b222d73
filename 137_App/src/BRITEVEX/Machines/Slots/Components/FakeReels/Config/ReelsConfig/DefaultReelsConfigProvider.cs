// The program's default fake-reel source provider
// (BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.DefaultReelsConfigProvider), written from its callers:
// the reel config provider as it stands, under the name the machines' configurations give it.
namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public class DefaultReelsConfigProvider : ReelsConfigProvider
    {
        public DefaultReelsConfigProvider() { }

        public DefaultReelsConfigProvider(IReelsOrderRule orderRule) : base(orderRule) { }
    }
}
