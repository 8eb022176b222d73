// Stand-in written from the program's callers: CommonViews.Contracts.SharingPopupResult is used here but not held by this program.

namespace CommonViews.Contracts
{
    public enum SharingPopupResult
    {
    }
}
