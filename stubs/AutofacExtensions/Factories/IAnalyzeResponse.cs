// Stand-in written from the program's callers: AutofacExtensions.Factories.IAnalyzeResponse is used here but not held by this program.

namespace AutofacExtensions.Factories
{
    public partial interface IAnalyzeResponse
    {
    }
}
