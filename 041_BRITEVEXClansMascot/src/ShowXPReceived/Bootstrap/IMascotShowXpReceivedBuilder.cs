using BRITEVEX.ClansMascot.ShowXPReceived.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Bootstrap
{
    
    /// <summary>
    /// Builds ScreenEventPresentationRoot 
    /// </summary>
    
    public interface IMascotShowXpReceivedBuilder
    {
        /// <summary>
        /// Builds fully functional PresentationRoot 
        /// </summary>
        PresentationRoot Build(IMascotShowXpReceivedContext context);
    }
}
