// Stand-in for the framework's numbered scene constructors (SF.Common.UI.ScreenConstructors), which scene resources
// name as a ScreenConstructor.
namespace SF.Common.UI
{
    public static class ScreenConstructors
    {
        public const int Constructor2 = 2;
    }
}
