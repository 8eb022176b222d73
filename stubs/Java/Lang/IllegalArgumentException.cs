// Stand-in for Java.Lang.IllegalArgumentException, as Android APIs throw it to .NET callers.
namespace Java.Lang
{
    public partial class IllegalArgumentException : global::System.Exception
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }
}
