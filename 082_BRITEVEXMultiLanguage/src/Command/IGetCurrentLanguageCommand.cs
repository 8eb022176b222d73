/*
 * Returns the current Language synchronously; the Obsolete attribute warns C# callers against
 * using it.
 */
namespace BRITEVEX.MultiLanguage.Command
{
    using BRITEVEX.MultiLanguage.Model;
    using System;

    [Obsolete("Do not use this command in C#. Implemented only in Cordova (JS/TS) and Web(Haxe) client")]
    public interface IGetCurrentLanguageCommand
    {
        Language Execute();
    }
}
