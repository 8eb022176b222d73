// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.IPropertyProvider is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial interface IPropertyProvider
    {
        void SetProperty(string arg0, bool arg1);
    }
}
