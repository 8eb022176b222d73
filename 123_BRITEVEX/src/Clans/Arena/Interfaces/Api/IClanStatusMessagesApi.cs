/*
 * Declares asynchronous confirmation of a clan status message by its unique id.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Interfaces.Api
{
    public interface IClanStatusMessagesApi
    {
        Task ConfirmMessage(string uniqueId);
    }
}
