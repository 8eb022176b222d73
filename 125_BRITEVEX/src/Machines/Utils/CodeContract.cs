/*
 * Guard helpers that throw a chosen exception type when a condition is false, plus a null check
 * that throws ArgumentNullException with the parameter name.
 */
using System;

namespace BRITEVEX.Machines.Utils {
  public static class CodeContract {
    /// <summary>
    /// The new() constraint lets the exception be built without a message.
    /// </summary>
    public static void Requires<T>(bool condition) where T : Exception, new() {
      if (!condition)
        throw new T();
    }

    public static void Requires<T>(bool condition, string userMessage) where T : Exception {
      // Activator needs a public constructor of T that takes a single string; otherwise creating
      // the exception throws instead.
      if (!condition)
        throw (T) Activator.CreateInstance(typeof(T), userMessage);
    }

    /// <summary>
    /// Throws ArgumentNullException naming the parameter when the value is null.
    /// </summary>
    public static void NotNull(object value, string parameterName) {
      if (value == null)
        throw new ArgumentNullException(parameterName);
    }
  }
}
