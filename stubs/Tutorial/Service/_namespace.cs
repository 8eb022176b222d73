// Stand-in written from the program's callers: namespace Tutorial.Service is used here but not held by this program.

namespace Tutorial.Service
{
}
