/*
 * Builds a PreloaderBase; each implementation decides which concrete preloader it returns.
 */
using BRITEVEX.Machines.UI.Controls;

namespace BRITEVEX.Machines.Controllers.PreloaderBuilder
{
    public interface IPreloaderFactory
    {
        PreloaderBase Build();
    }
}
