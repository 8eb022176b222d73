/*
 * Holds whether a tutorial is available; it stays false until the loading interactor sets it from
 * the tutorial service.
 */
using BRITEVEX.XHunt.Common.Storage;

namespace BRITEVEX.XHunt.Common.Storage
{
    public class XHuntTutorialStorage : IXHuntTutorialStorageMutable, IXHuntTutorialStorage
    {
        public bool IsTutorialAvailable { get; set; }

        public XHuntTutorialStorage()
        {
            this.IsTutorialAvailable = false;
        }
    }
}
