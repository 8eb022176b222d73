// Stand-in written from the program's callers: namespace SM.InitCommands.Command is used here but not held by this program.

namespace SM.InitCommands.Command
{
}
