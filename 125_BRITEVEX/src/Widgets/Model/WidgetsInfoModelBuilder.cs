/*
 * Converts a WidgetsResponseDto into a WidgetsInfoModel. A DTO that fails validation yields the
 * shared Empty sentinel. Otherwise widgets with the same id are reduced to one, and each id is
 * cast to WidgetType and mapped to its priority. The forced feature id is cast to GameFeature and
 * mapped to a panel through WidgetsSettings.GetPanelByFeature.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using SF.Common.Validation;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.Model.Dto;

namespace BRITEVEX.Widgets.Model
{
    public class WidgetsInfoModelBuilder
    {
        public WidgetsInfoModel BuildWidgetsInfoModel(WidgetsResponseDto widgetsResponseDto)
        {
            if (!ValidateDto(widgetsResponseDto))
                return WidgetsInfoModel.Empty;
            
            // DistinctBy keeps the first entry for each id, so ToDictionary cannot hit a duplicate
            // key. For example, [{id 3, p 1}, {id 3, p 5}, {id 1, p 0}] gives {3:1, 1:0}. The enum
            // cast is unchecked, so any id that passes validation becomes a WidgetType value.
            Dictionary<WidgetType, int> widgetPriorities =  widgetsResponseDto.widgetsList
                                                                      .DistinctBy(w => w.id)
                                                                      .ToDictionary(wr => (WidgetType)wr.id,
                                                                                   wr => wr.priority);
            LeftSideBar.LeftPanelType forcedPanel = WidgetsSettings.GetPanelByFeature((GameFeature) widgetsResponseDto.forcedFeatureId);
            return new WidgetsInfoModel(widgetPriorities, forcedPanel);
        }

        /// <summary>
        /// A null DTO, a missing or empty list, or a single widget whose priority or id fails the
        /// check against NumericValues.ZERO rejects the whole response.
        /// </summary>
        private static bool ValidateDto(WidgetsResponseDto dto)
        {
            return ValidationRules.CheckNotNull(dto) && 
                    ValidationRules.CheckArrayNotEmpty(dto.widgetsList) && 
                    dto.widgetsList.All(w => ValidationRules.CheckIntNotLess(w.priority, NumericValues.ZERO) && ValidationRules.CheckIntNotLess(w.id, NumericValues.ZERO));
        }
    }
}
