using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Common.View.Factory
{
    /// <summary>
    /// Puts a web picture into a container.
    /// </summary>
    public interface IWebImageNodeFactory
    {
        void CreateAndAttach(ContainerNode container, string url);
    }
}
