// Stand-in for the in-app API's command contract (BRITEVEX.InApp.API.Interfaces.IPullUserMessagesForSpecifiedTriggerCommand),
// implemented by 056: fetch the in-app messages of a trigger into the user messages repository.
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.Interfaces
{
    public interface IPullUserMessagesForSpecifiedTriggerCommand
    {
        /// <summary>True when the service had messages for the trigger.</summary>
        Task<bool> Execute(InAppEventType inAppEventType, string eventValue = null, InAppModelSettings settings = null);
    }
}
