/*
 * Lists the clan creation steps, from profile and logo through settings and overview to submit.
 */
namespace BRITEVEX.Clans.Arena.Model
{
    public enum ClanCreatingStep
    {
        Unknown, 
        Profile,
        Logo,
        Settings,
        Overview,
        Submit
    }
}
