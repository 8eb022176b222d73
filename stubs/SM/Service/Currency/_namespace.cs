// Stand-in written from the program's callers: namespace SM.Service.Currency is used here but not held by this program.

namespace SM.Service.Currency
{
}
