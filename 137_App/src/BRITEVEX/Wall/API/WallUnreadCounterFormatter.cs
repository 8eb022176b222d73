// The wall's unread counters as shown: nothing for none, the count up to 99, "99+" above.
namespace BRITEVEX.Wall.API
{
    public static class WallUnreadCounterFormatter
    {
        public static string Format(int count)
        {
            if (count <= 0)
                return string.Empty;
            return count > 99 ? "99+" : count.ToString();
        }
    }
}
