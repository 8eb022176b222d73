/*
 * Content provider that can hold one extra provider and picks the config folder name.
 */
using ContentSystem;

namespace BRITEVEX.Machines.Resources
{
    public class MachinesContentProvider : ContentProvider
    {
        public MachinesContentProvider _additionalProvider;

        public MachinesContentProvider(ContentHierarchy hierarchy) : base(hierarchy)
        {
        }

        /// <summary>
        /// gameId is not used: one provider slot is kept, each call replaces it, and GetProvider
        /// returns it, or null before any call.
        /// </summary>
        public void AddContentProvider(int gameId, MachinesContentProvider provider)
        {
            _additionalProvider = provider;
        }

        public MachinesContentProvider GetProvider(int gameId)
        {
            return _additionalProvider;
        }

        public string GetConfigFolder()
        {
            // Returns "config" when that entry exists and "common" otherwise.
            if (Contains("config"))
            {
                return "config";
            }
            
            return "common";
        }
    }
}
