// Stand-in written from the program's callers: AutofacExtensions.Factories.ICompositeTotalBetValidator is used here but not held by this program.

namespace AutofacExtensions.Factories
{
    public partial interface ICompositeTotalBetValidator
    {
    }
}
