// Stand-in for the Monosyne engine's ready-made functions: Nothing does nothing (an event's default handler).
using System;

namespace Monosyne
{
    public static class Functions
    {
        public static readonly Action Nothing = () => { };
    }
}
