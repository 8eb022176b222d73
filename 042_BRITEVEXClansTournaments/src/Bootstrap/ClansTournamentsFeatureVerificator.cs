/*
 * Reports the clan tournaments feature as enabled only when the feature provider approves it both
 * by segment and by string feature id.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ClansTournaments.Bootstrap
{
  public interface IClansTournamentsFeatureVerificator
  {
    bool IsFeatureEnable { get; }
  }
  public class ClansTournamentsFeatureVerificator : IClansTournamentsFeatureVerificator
  {
    private readonly IFeatureProvider _featureProvider;

    public ClansTournamentsFeatureVerificator(IFeatureProvider featureProvider)
    {
      _featureProvider = featureProvider;
    }

    /// <summary>
    /// With &amp;&amp;, the feature-id check runs only when the segment check passes, and the
    /// result is false if either check is off.
    /// </summary>
    public bool IsFeatureEnable => _featureProvider.IsSegmentIdEnabled(GameFeature.ClanTournaments) &&
                                   _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanTournaments);
  }
}
