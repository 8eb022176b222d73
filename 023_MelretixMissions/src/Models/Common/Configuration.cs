/*
 * An available configuration's id and its lifespan, which is null when absent.
 */
namespace Melretix.Missions.Models.Common
{
    public class Configuration
    {
        public string Id { get; set; }

        public Lifespan Lifespan { get; set; }
    }
}
