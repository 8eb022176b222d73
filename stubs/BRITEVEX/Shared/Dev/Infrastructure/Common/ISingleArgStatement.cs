// Stand-in for the shared infrastructure's statement of one argument (BRITEVEX.Shared.Dev.Infrastructure.Common.ISingleArgStatement),
// written from its callers and implementers: a statement run with its argument.
namespace BRITEVEX.Shared.Dev.Infrastructure.Common
{
    public partial interface ISingleArgStatement<T>
    {
        void Execute(T arg);
    }
}
