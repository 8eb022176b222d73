// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Tutorial.View.Interface.ListPaginator is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Tutorial.View.Interface
{
    public partial class ListPaginator<T>
    {
        public ListPaginator() { }
        public virtual bool CanMoveBackwards { get; set; }
        public virtual bool CanMoveForward { get; set; }
        public ListPaginator(global::System.Tuple<int>[] list, int arg1) { }
        public virtual void MoveBackwards() { }
        public virtual void MoveForward() { }
    }
}
