// Stand-in for Java.Lang.SecurityException, as Android APIs throw it to .NET callers when a permission is missing.
namespace Java.Lang
{
    public partial class SecurityException : global::System.Exception
    {
        public SecurityException() { }
        public SecurityException(string message) : base(message) { }
    }
}
