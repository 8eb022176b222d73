/*
 * Shows the migration intro controller on top of a root controller and waits for it to finish. If
 * it finishes with the CollectBonus result, the command runs the command named "OpenGifts" in the
 * "Commands" group through the generic command proxy.
 */
namespace BRITEVEX.Migration.Command
{
    using System.Threading.Tasks;

    using Autofac;

    using SF.Common.Controllers.Infra;
    using SF.Common.UI;
    using SF.Common.View;

    using BRITEVEX.AutofacExtensions.Controllers;
    using BRITEVEX.AutofacExtensions.Factories;
    using BRITEVEX.EventBusExtensions.Commands;
    using BRITEVEX.Migration.Base.Command;
    using BRITEVEX.Migration.Controller;

    public class CheckMigrationIntroCommand : ICheckMigrationIntroCommand
    {
        private readonly IControllerFactory _controllerFactory;

        private readonly IOverlayFactory _overlayFactory;

        private readonly GenericCommandProxy _commandProxy;

        public CheckMigrationIntroCommand(
            IControllerFactory controllerFactory,
            IOverlayFactory overlayFactory,
            GenericCommandProxy commandProxy)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _commandProxy = commandProxy;
        }

        public async Task Execute(IControllerBase rootController, IViewContext viewContext)
        {
            // Awaits until the intro controller completes and yields its MigrationIntroResult; the
            // controller is built through the injected controller and overlay factories and
            // attached to rootController.
            var migrationStatus = await rootController
                                      .CreateAndAddController<MigrationIntroController, MigrationIntroController.MigrationIntroResult>(
                                          _controllerFactory,
                                          _overlayFactory,
                                          null,
                                          null,
                                          viewContext);

            // Any other result ends the command with no further action. The gifts command is found
            // only by these two strings, so a mismatch shows up at run time rather than at compile
            // time.
            if (migrationStatus.Result == MigrationIntroController.MigrationIntroResult.CollectBonus)
            {
                await _commandProxy.Execute(
                    "Commands",
                    "OpenGifts",
                    rootController);
            }
        }
    }
}
