// Stand-in written from the program's callers: BRITEVEX.Segmentation.Api.Facade.IHierarchicContentManager is used here but not held by this program.

namespace BRITEVEX.Segmentation.Api.Facade
{
    public partial interface IHierarchicContentManager
    {
    }
}
