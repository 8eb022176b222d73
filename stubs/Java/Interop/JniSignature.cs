// Stand-in helper of the Java host stand-in (JavaHost): reads JNI method and field signatures such as
// "(Ljava/lang/String;[IZ)V" into their parameter and return types.
using System.Collections.Generic;

namespace Java.Interop
{
    public static class JniSignature
    {
        /// <summary>The parameter types of a method signature, e.g. ["Ljava/lang/String;", "[I", "Z"].</summary>
        public static IReadOnlyList<string> Parameters(string signature)
        {
            var result = new List<string>();
            var i = signature.IndexOf('(') + 1;
            while (i > 0 && i < signature.Length && signature[i] != ')')
            {
                var start = i;
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
                i++;
                result.Add(signature.Substring(start, i - start));
            }
            return result;
        }

        /// <summary>The return type of a method signature ("V" for void), or the type of a field signature.</summary>
        public static string ReturnType(string signature)
        {
            var close = signature.IndexOf(')');
            return close < 0 ? signature : signature.Substring(close + 1);
        }

        /// <summary>The Java default value of a type: null for references and void, false, 0...</summary>
        public static object DefaultOf(string type)
        {
            switch (type.Length == 0 ? 'V' : type[0])
            {
                case 'Z': return false;
                case 'B': return (sbyte)0;
                case 'C': return '\0';
                case 'S': return (short)0;
                case 'I': return 0;
                case 'J': return 0L;
                case 'F': return 0f;
                case 'D': return 0d;
                default: return null;
            }
        }

        /// <summary>Splits an encoded member "name.signature" as the bindings pass it.</summary>
        public static (string Name, string Signature) Split(string encodedMember)
        {
            var dot = encodedMember.IndexOf('.');
            return dot < 0 ? (encodedMember, "()V") : (encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
        }
    }
}
