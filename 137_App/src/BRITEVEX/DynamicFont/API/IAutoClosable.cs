// Stand-in written from the program's callers: BRITEVEX.DynamicFont.API.IAutoClosable is used here but not held by this program.

namespace BRITEVEX.DynamicFont.API
{
    public partial interface IAutoClosable
    {
    }
}
