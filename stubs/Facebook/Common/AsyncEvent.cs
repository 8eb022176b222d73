// Stand-in for Facebook.Common's AsyncEvent, AppEventValidator and Unit (the maker's Facebook framework, not in the tree).
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Facebook.Common
{
    /// <summary>An event whose handlers return tasks; Fire runs them one after another and awaits each.</summary>
    public class AsyncEvent
    {
        public event Func<Task> Fired;

        public async Task Fire()
        {
            var handlers = Fired;
            if (handlers == null)
                return;
            foreach (Func<Task> handler in handlers.GetInvocationList())
                await handler();
        }
    }

    /// <summary>Checks an app event name against Facebook's rule: 2 to 40 letters, digits, '_', '-' or spaces, not starting with '-' or a space.</summary>
    public class AppEventValidator
    {
        static readonly Regex ValidName = new Regex("^[0-9a-zA-Z_][0-9a-zA-Z _-]{1,39}$");

        public void ValidateNameAndThrow(string name)
        {
            if (name == null || !ValidName.IsMatch(name))
                throw new ArgumentException($"Invalid app event name '{name}'", nameof(name));
        }
    }

    public sealed class Unit
    {
        public static readonly Unit Nothing = new Unit();

        Unit() { }
    }
}
