// Stand-in written from the program's callers: namespace DrareTro.Gambling.Data.Messaging is used here but not held by this program.

namespace DrareTro.Gambling.Data.Messaging
{
}
