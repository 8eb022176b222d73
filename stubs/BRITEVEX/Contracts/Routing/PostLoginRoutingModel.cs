// Stand-in for the framework's post-login route (BRITEVEX.Contracts.Routing.PostLoginRoutingModel): where the player
// goes after login; Default is the lobby, which leaves the choice to the next router.
namespace BRITEVEX.Contracts.Routing
{
    public class PostLoginRoutingModel
    {
        public static PostLoginRoutingModel Default => new PostLoginRoutingModel();

        public PostLoginRoutingTarget RoutingTarget { get; set; } = PostLoginRoutingTarget.Lobby;

        public int TargetSlotId { get; set; }

        public bool ShowSlotPreloader { get; set; } = true;
    }
}
