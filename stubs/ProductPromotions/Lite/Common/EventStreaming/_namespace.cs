// Stand-in for the namespace ProductPromotions.Lite.Common.EventStreaming (the maker's product-promotions library):
// 133's AndroidThirdPartiesModule imports it; no type of it is used in the build.
namespace ProductPromotions.Lite.Common.EventStreaming
{
}
