// The tutorial feature's command contract (130's ShowTutorialCommand implements it): shows a tutorial by its type.
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Tutorial.Api.Command
{
    public interface IShowTutorialCommand
    {
        /// <summary>Shows the tutorial of this type under the controller, when it is available.</summary>
        void Execute(string tutorialType, IControllerBase controller, ContainerNode viewContainer = null);
    }
}
