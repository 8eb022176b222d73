/*
 * An empty class with no members, so it carries no data.
 */
namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntInfo
    {
    }
}
