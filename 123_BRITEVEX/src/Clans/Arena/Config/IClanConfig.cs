/*
 * Declares read-only clan settings: the clan assets id, flags for features, client version and the
 * widget messages counter, and a default avatar Size.
 */
using Monosyne;

namespace BRITEVEX.Clans.Arena.Config
{
    public interface IClanConfig
    {
	    string ClansAssetsId { get; }
	    
	    bool IsFeatureClansEnabled { get; }
	    
	    bool IsUnsuitableClientVersion { get; }
	    
	    bool IsClanWidgetWithMessagesCounter { get; }
	    
	    bool IsFeatureClansMascotEnabled { get; }
	    
	    Size DefaultAvatarSize { get; }
    }
}
