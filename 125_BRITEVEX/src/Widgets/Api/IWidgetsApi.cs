using System.Threading.Tasks;
using BRITEVEX.Widgets.Model.Dto;

namespace BRITEVEX.Widgets.Api
{
    /// <summary>
    /// Remote API behind the widget panel; it returns the raw response DTO.
    /// </summary>
    public interface IWidgetsApi
    {
        /// <summary>
        /// Request widget panel information.
        /// </summary>
        /// <returns>Widget controls information.</returns>
        Task<WidgetsResponseDto> GetWidgets();
    }
}
