// Stand-in for the framework's SKU of a payment page option (BRITEVEX.Payments.API.Model.SkuData<T>): the goods' SKU and
// their data.
using SF.Common.Model;

namespace BRITEVEX.Payments.API.Model
{
    public class SkuData<T>
    {
        public SkuId id;

        public T data;
    }
}
