// Stand-in for the in-app API's message list helpers (BRITEVEX.InApp.API.Common): a message is the same message as
// another with its id.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.Common
{
    public static class UserMessageModelExtensions
    {
        /// <summary>The messages whose ids are not among the others'.</summary>
        public static UserMessageModel[] FilterDuplicateMessages(this IEnumerable<UserMessageModel> messages, IEnumerable<UserMessageModel> others)
        {
            var ids = new HashSet<long>(others.Select(m => m.Id));
            return messages.Where(m => !ids.Contains(m.Id)).ToArray();
        }

        /// <summary>Whether both lists hold the same messages (ids) in the same order.</summary>
        public static bool IsEqual(this IEnumerable<UserMessageModel> messages, IEnumerable<UserMessageModel> others) =>
            messages.Select(m => m.Id).SequenceEqual(others.Select(m => m.Id));
    }
}
