// Stand-in written from the program's callers: namespace SM.PayTableOverWork.New is used here but not held by this program.

namespace SM.PayTableOverWork.New
{
}
