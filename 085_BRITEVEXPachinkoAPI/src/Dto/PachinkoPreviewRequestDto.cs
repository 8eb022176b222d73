/*
 * Request payload for a pachinko preview, holding untyped SKU data.
 */
namespace BRITEVEX.Pachinko.API.Dto
{
    public class PachinkoPreviewRequestDto
    {
        public object skuData;
    }
}
