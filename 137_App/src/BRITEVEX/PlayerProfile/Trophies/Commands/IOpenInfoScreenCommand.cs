using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.PlayerProfile.Trophies.Commands
{
    /// <summary>Opens the trophies info screen in a view context.</summary>
    public interface IOpenInfoScreenCommand
    {
        Task Execute(IViewContext context, CancellationToken stopToken);
    }
}
