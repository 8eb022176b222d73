// Stand-in written from the program's callers: namespace SF.Common.UI.CommonData is used here (125/DoorsGame's views) but not held by this program.

namespace SF.Common.UI.CommonData
{
}
