namespace BRITEVEX.Wall.API.WallTrade.Models
{
    /// <summary>A feature's ask limits on the clan wall: the wait between two asks and how many asks may be open at once.</summary>
    public interface IFeatureAskModelInfo
    {
        long CoolDownMillis { get; }

        int MaxActiveRequests { get; }
    }
}
