/*
 * Calls Debugger.Break and then returns a fixed Language with identifier "en"; the Obsolete
 * attribute marks it as not for use from C#.
 */
using System;
using System.Diagnostics;
using Monosyne.Diagnostics;
using BRITEVEX.MultiLanguage.Model;

namespace BRITEVEX.MultiLanguage.Command
{
    [Obsolete("Do not use this command in C#. Implemented only in Cordova (JS/TS) and Web(Haxe) client")]
    public class GetCurrentLanguageCommand : IGetCurrentLanguageCommand
    {
        public Language Execute()
        {
            System.Diagnostics.Debugger.Break();
            return new  Language() {Identifier="en"};
        }
    }
}
