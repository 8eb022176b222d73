// Stand-in written from the program's callers: namespace SM.Currency.API.Settings is used here but not held by this program.

namespace SM.Currency.API.Settings
{
}
