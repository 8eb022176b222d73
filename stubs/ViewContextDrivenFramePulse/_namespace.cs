// Stand-in written from the program's callers: namespace ViewContextDrivenFramePulse is used here but not held by this program.

namespace ViewContextDrivenFramePulse
{
}
