// Stand-in written from the program's callers: Components.CompositeDisposable is used here but not held by this program.

namespace Components
{
    public partial class CompositeDisposable
    {
        public CompositeDisposable() { }
        public CompositeDisposable(dynamic arg0, dynamic arg1) { }
    }
}
