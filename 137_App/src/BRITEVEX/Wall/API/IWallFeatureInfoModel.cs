using Monosyne.Scene.V3;

namespace BRITEVEX.Wall.API
{
    /// <summary>
    /// A feature's item as a wall post shows it: its name, its view and its id.
    /// </summary>
    public interface IWallFeatureInfoModel : System.IDisposable
    {
        string ItemName { get; }

        AbstractNode ItemView { get; }

        string ItemId { get; }
    }
}
