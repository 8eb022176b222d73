// Stand-in written from the program's callers: namespace SM.SMCore.Utils.Controllers.Events is used here but not held by this program.

namespace SM.SMCore.Utils.Controllers.Events
{
}
