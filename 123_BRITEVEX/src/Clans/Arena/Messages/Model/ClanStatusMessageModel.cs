/*
 * Immutable clan status message passed from the service queue to the popup controller. It holds
 * the clan's id, name and logo, the message type, and the id used to confirm it to the server.
 */
#region

using BRITEVEX.Clans.API.Model;

#endregion

namespace BRITEVEX.Clans.Arena.Messages.Model
{
    public class ClanStatusMessageModel
    {
        public string UniqueId { get; }
        public string ClanId { get; }
        public ClanStatusMessageType ClanStatusMessageType { get; }
        public string ClanName { get; }
        public ClanLogo ClanLogo { get; }
        /// <summary>
        /// Shared placeholder returned by the service when no matching message is queued. Callers
        /// compare against this exact instance, and AddMessage refuses to queue it.
        /// </summary>
        public static readonly ClanStatusMessageModel Empty = new ClanStatusMessageModel(string.Empty, string.Empty, ClanStatusMessageType.Unknown, string.Empty, ClanLogo.Empty);

        public ClanStatusMessageModel(string uniqueId, string clanId, ClanStatusMessageType type, string clanName, ClanLogo clanLogo)
        {
            UniqueId = uniqueId;
            ClanId = clanId;
            ClanStatusMessageType = type;
            ClanName = clanName;
            ClanLogo = clanLogo;
        }
    }
}
