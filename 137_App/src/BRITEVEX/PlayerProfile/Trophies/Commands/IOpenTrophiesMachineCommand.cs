using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.PlayerProfile.Trophies.Commands
{
    /// <summary>Opens the trophy machine in a view context.</summary>
    public interface IOpenTrophiesMachineCommand
    {
        Task Execute(IViewContext context);
    }
}
