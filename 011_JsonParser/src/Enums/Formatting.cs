namespace JsonParser.Enums
{
    /// <summary>
    /// Specifies formatting options for a token.
    /// </summary>
    public enum Formatting
    {
        /// <summary>
        /// No special formatting is applied. This is the default.
        /// </summary>
        None,
        /// <summary>
        /// Causes child objects to be indented.
        /// </summary>
        Indented
    }
}
