// Stand-in written from the program's callers: namespace SF.Analytics.Api is used here (125/LottoBonus imports it) but not held by this program.

namespace SF.Analytics.Api
{
}
