/*
 * Configuration id and lifespan, mapped to Configuration by DtoMapper.ToConfigurationModel.
 */
namespace Melretix.Missions.Dtos.Common
{
    public class ConfigurationDto
    {
        public string id;
        public LifespanDto lifespan;
    }
}
