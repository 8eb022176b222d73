// Stand-in for the framework's screen aspect kinds (SF.Common.Screen.AspectType), written from the program's callers: the
// kinds of landscape screens machines keep their scale settings for. AspectRatio.Type tells a screen's kind; Default is the
// kind settings are kept under when they are meant for any screen.
namespace SF.Common.Screen
{
    public enum AspectType
    {
        Unknown,
        Default,
        _4_3,
        _16x10,
        LowLongScreen16x9,
        LongScreen21x9
    }
}
