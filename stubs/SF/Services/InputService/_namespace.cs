// Stand-in written from the program's callers: namespace SF.Services.InputService is used here but not held by this program.

namespace SF.Services.InputService
{
}
