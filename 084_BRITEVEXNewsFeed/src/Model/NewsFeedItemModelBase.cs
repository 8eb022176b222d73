/*
 * Common state for each feed item: a fixed integer id, mutable focus, selection and inner-circle
 * flags, and a title, auto-scroll time and priority that subclasses supply.
 */
namespace BRITEVEX.NewsFeed.Model
{
    public abstract class NewsFeedItemModelBase
    {
        public readonly int Id;

        public bool InFocus;
        public bool IsSelected;
        public bool IsInnerCircle;

        protected NewsFeedItemModelBase(int id)
        {
            Id = id;
        }

        public string Title { get; protected set; }

        public int AutoScrollTimeMs { get; protected set; }

        public abstract int Priority { get; }
        
    }
}
