// Stand-in for Java.Lang.String: a boxed .NET string.
namespace Java.Lang
{
    public partial class String : Object
    {
        private readonly string _value;

        public String() { }

        public String(string value)
        {
            _value = value;
        }

        public override string ToString() => _value;
    }
}
