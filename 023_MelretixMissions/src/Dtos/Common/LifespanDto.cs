/*
 * Lifespan type with start and end times that DtoMapper reads as Unix epoch milliseconds.
 */
namespace Melretix.Missions.Dtos.Common
{
    public class LifespanDto
    {
        public string type;
        public long userStartTsMillis;
        public long userEndTsMillis;
    }
}
