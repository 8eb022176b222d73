/*
 * Converts the sweepstake DTO into a model: each item's type text is parsed, items of unknown type
 * are dropped, and the rest are sorted by OrderId. A null item array yields the shared Empty
 * model, with an error logged.
 */
using System;
using System.Linq;
using XLog;

namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class GallerySweepstakeModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GallerySweepstakeModelBuilder));

        public GallerySweepstakeModel Build(GallerySweepstakeDto dto)
        {
            if (dto.items == null)
            {
                Log.Error("GallerySweepstakeDto items are null.");
                return GallerySweepstakeModel.Empty;
            }

            // Example: order IDs 3, 1 and 2 plus one unparsable type give items 1, 2, 3. OrderBy
            // is stable, so items with equal OrderId keep their DTO order.
            return new GallerySweepstakeModel(
                dto.items
                    .Select(itemDto => new GallerySweepstakeItemModel(itemDto.title, itemDto.description,
                        itemDto.backgroundUrl, itemDto.orderId, ToSweepstakeEnum(itemDto.modelType)))
                    .Where(item => item.ModelType != SweepstakeType.Unknown)
                    .OrderBy(item => item.OrderId)
                    .ToArray()
            );
        }

        private SweepstakeType ToSweepstakeEnum(string type)
        {
            // This overload is case-sensitive. A null or unmatched string falls through to Unknown
            // and logs a warning.
            if (Enum.TryParse(type, out SweepstakeType sweepstakeType))
            {
                return sweepstakeType;
            }

            Log.Warn("GallerySweepstakeDto has unknown sweepstake type  " + type);
            return SweepstakeType.Unknown;
        }
    }
}
