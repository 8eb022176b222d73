using BRITEVEX.ClansMascot.ShowItemReceived.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Bootstrap
{
    /// <summary>
    /// Builds ScreenEventPresentationRoot 
    /// </summary>
    
    
    internal interface IMascotShowItemReceivedBuilder
    {
        /// <summary>
        /// Builds fully functional PresentationRoot 
        /// </summary>
        PresentationRoot Build(IMascotShowItemReceivedContext itemReceivedContext);
    }
}
