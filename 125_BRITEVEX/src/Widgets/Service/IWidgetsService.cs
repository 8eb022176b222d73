using System.Threading.Tasks;
using BRITEVEX.Widgets.Model;

namespace BRITEVEX.Widgets.Service
{
    /// <summary>
    /// Service that gives widget information as a model.
    /// </summary>
    public interface IWidgetsService
    {
        /// <summary>
        /// Asynchronously retrieves widget information.
        /// </summary>
        /// <returns>Widget information.</returns>
        Task<WidgetsInfoModel> GetWidgets();
    }
}
