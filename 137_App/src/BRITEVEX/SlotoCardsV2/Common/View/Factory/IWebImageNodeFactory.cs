// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.View.Factory.IWebImageNodeFactory is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.View.Factory
{
    public partial interface IWebImageNodeFactory
    {
        void CreateAndAttach(global::Monosyne.Scene.V3.ContainerNode logoContainer, string logoUrl);
    }
}
