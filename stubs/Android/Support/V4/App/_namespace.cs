// Stand-in for the Android support library namespace Android.Support.V4.App, which 022's callback interfaces import;
// no type of it is used.
namespace Android.Support.V4.App
{
}
