/*
 * Redeclares the tutorial flag with a setter, hiding the read-only base property.
 */
namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntTutorialStorageMutable: IXHuntTutorialStorage
    {
        bool IsTutorialAvailable { get; set; }
    }
}
