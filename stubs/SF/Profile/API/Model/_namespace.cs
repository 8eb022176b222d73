// Stand-in written from the program's callers: namespace SF.Profile.API.Model is used here but not held by this program.

namespace SF.Profile.API.Model
{
}
