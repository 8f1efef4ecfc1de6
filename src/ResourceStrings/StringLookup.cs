namespace ResourceStrings
{
    /// <summary>
    /// Stands in for the program's hidden string resources: it decodes nothing and returns the id
    /// as text, so no lookup is ever empty.
    /// </summary>
    internal static class StringLookup
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
