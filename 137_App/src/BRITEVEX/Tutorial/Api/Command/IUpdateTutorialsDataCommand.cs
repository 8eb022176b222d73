// The tutorial feature's command contract (130's UpdateTutorialsDataCommand implements it): reads the tutorials again.
using System.Threading.Tasks;

namespace BRITEVEX.Tutorial.Api.Command
{
    public interface IUpdateTutorialsDataCommand
    {
        Task Execute();
    }
}
