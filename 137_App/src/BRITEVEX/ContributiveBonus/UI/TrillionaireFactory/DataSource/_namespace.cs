// The program's own namespace, named by its callers: namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.DataSource holds nothing they use.

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.DataSource
{
}
