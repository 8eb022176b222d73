// Stand-in written from the program's callers: namespace SF.Common.Logic.Managers.Configuration.SettingsProvider is used here but not held by this program.

namespace SF.Common.Logic.Managers.Configuration.SettingsProvider
{
}
