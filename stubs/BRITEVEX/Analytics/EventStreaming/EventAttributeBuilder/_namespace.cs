// Stand-in written from the program's callers: namespace BRITEVEX.Analytics.EventStreaming.EventAttributeBuilder is used here but not held by this program.

namespace BRITEVEX.Analytics.EventStreaming.EventAttributeBuilder
{
}
