/*
 * Declares asynchronous moderation of string key-value content, returning a dictionary of strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Interfaces.Service
{
    public interface IClanContentModerateService
    {
        Task<Dictionary<string, string>> Moderate(Dictionary<string, string> content);
    }
}
