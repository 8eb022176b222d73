/*
 * Server response for a machine's configuration; the controller reads only its first watermark.
 */
namespace BRITEVEX.SkuMania.Dto.ServiceCallDto
{
    using System.Collections.Generic;
    using SF.Common.Dto;

    public class SkuManiaMachineConfiguration : IDto
    {
        public List<SkuManiaWatermarkConfigurationDto> watermarks;
    }
}
