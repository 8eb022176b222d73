// Stand-in written from the program's callers: CommonViews.Contracts.Command.IContactSupportCommand is used here but not held by this program.

namespace CommonViews.Contracts.Command
{
    public partial interface IContactSupportCommand
    {
    }
}
