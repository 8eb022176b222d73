// Stand-in written from the program's callers: namespace SF.MachineApi.Contracts is used here but not held by this program.

namespace SF.MachineApi.Contracts
{
}
