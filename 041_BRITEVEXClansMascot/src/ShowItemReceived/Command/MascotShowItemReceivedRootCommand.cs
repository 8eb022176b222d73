/*
 * Shows one item received popup by building a new presentation from the context and returning the
 * task from Observe on the resulting root, so awaiting Execute waits on that observation.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.ShowItemReceived.Bootstrap;
using BRITEVEX.ClansMascot.ShowItemReceived.Context;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Command
{
    internal class MascotShowItemReceivedRootCommand : IMascotShowItemReceivedRootCommand
    {
        private readonly IMascotShowItemReceivedBuilder _builder;

        public MascotShowItemReceivedRootCommand(IMascotShowItemReceivedBuilder builder)
        {
            _builder = builder;
        }

        public Task Execute(IMascotShowItemReceivedContext context)
        {
            return _builder.Build(context).Observe();
        }
    }
}
