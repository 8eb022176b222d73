/*
 * Opens the clan reward page as a child controller of a given controller. After the inputs pass
 * validation, it packs the chests model, the optional token source and the holder node into a
 * ClanRewardPageControllerParameter. It then awaits CreateAndAddController with a new child of the
 * controller's view context. When validation fails, the method only logs and returns, so callers
 * get a finished task either way.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.Arena.Chests.RewardPage.Controller;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Command
{
    public class OpenClanRewardPageCommand : IOpenClanRewardPageCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenClanRewardPageCommand));

        private readonly IOverlayFactory _overlayFactory;
        private readonly IControllerFactory _controllerFactory;

        public OpenClanRewardPageCommand(IOverlayFactory overlayFactory, IControllerFactory controllerFactory)
        {
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
        }

        /// <summary>
        /// ClanRewardPageController cancels tokenSource when it stops, which lets the caller learn
        /// that the page closed. disposeToken is passed straight to controller creation.
        /// </summary>
        public async Task Execute(ClanChestsModel chestsModel, ControllerBase controller, ContainerNode contentHolder, CancellationToken disposeToken = default, CancellationTokenSource tokenSource = null)
        {
            if (!IsArgumentsValid(chestsModel, controller))
                return;

            var parameter = new ClanRewardPageControllerParameter(chestsModel, tokenSource, contentHolder);
            await controller.CreateAndAddController<ClanRewardPageController, ClanRewardPageControllerParameter, Unit>(
                _controllerFactory,
                _overlayFactory,
                parameter,
                viewContext: controller.ViewContext.CreateChild(), disposeToken: disposeToken);
        }

        private static bool IsArgumentsValid(ClanChestsModel chestsModel, ControllerBase controller)
        {
            // Both a null model and the shared Empty model are rejected, because the page has no
            // chest data to show.
            if (chestsModel == null || chestsModel == ClanChestsModel.Empty)
            {
                Log.Error($"Can not show Reward Page. ClanChestsModel == null or Empty.");
                return false;
            }

            if (controller == null)
            {
                Log.Error($"Can not show Reward Page. controller == null.");
                return false;
            }

            // A controller that is no longer alive is logged only at Info level, unlike the two
            // Error checks above, and nothing is opened.
            if (!controller.IsAlive())
            {
                Log.Info($"Can not show Reward Page. controller is not alive.");
                return false;
            }

            return true;
        }
    }
}
