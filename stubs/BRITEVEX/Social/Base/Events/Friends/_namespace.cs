// Stand-in written from the program's callers: namespace BRITEVEX.Social.Base.Events.Friends is used here but not held by this program.

namespace BRITEVEX.Social.Base.Events.Friends
{
}
