// Stand-in written from the program's callers: namespace SM.B2B.Core.Services.Currency is used here but not held by this program.

namespace SM.B2B.Core.Services.Currency
{
}
