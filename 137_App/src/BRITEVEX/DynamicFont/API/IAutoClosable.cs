// Stand-in written from the program's callers: BRITEVEX.DynamicFont.API.IAutoClosable is used here but not held by this program.

namespace BRITEVEX.DynamicFont.API
{
    public partial interface IAutoClosable
    {
        /// <summary>Closes the view as an auto-spin run closes what is open (125's auto-closable handler).</summary>
        void AutoClose();
    }
}
