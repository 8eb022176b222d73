/*
 * Carries what OpenClanRewardPageCommand passes to ClanRewardPageController: the chests model to
 * display, an optional token source that the controller cancels when it stops, and the node that
 * the popup is added to.
 */
using System.Threading;
using Monosyne.Scene.V3;
using BRITEVEX.Clans.API.Chests.Model;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Controller
{
    public class ClanRewardPageControllerParameter
    {
        public readonly ClanChestsModel ChestsModel;
        public readonly CancellationTokenSource TokenSource;
        public readonly ContainerNode ContentHolder;

        public ClanRewardPageControllerParameter(
            ClanChestsModel chestsModel,
            CancellationTokenSource tokenSource,
            ContainerNode contentHolder)
        {
            ChestsModel = chestsModel;
            TokenSource = tokenSource;
            ContentHolder = contentHolder;
        }
    }
}
