/*
 * Declares a formatter that changes text in place inside the StringBuilder it is given.
 */
using System.Text;

namespace BRITEVEX.Clans.Arena.ClanCreating.Interfaces.Formatter
{
    public interface ITextFormatter
    {
        void Format(StringBuilder text);
    }
}
