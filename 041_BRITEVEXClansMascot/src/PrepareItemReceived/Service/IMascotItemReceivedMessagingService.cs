using System;
using BRITEVEX.ClansMascot.PrepareItemReceived.Model;

namespace BRITEVEX.ClansMascot.PrepareItemReceived.Service
{
   /// <summary>
   /// Provides mascot changes that need to be shown when player is offline.
   /// </summary>
    
    public interface IMascotItemReceivedMessagingService
    {
        /// <summary>
        /// Raised once per message about a change made while the player was away.
        /// </summary>
        event Action<MascotItemMessagingModel> MessageReceived;
    }
}
