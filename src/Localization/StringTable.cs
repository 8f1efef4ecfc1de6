namespace Localization
{
    /// <summary>
    /// Stands in for the program's hidden string table: it decodes nothing and returns the id as
    /// text, so no lookup is ever empty.
    /// </summary>
    internal static class StringTable
    {
        internal static string NKlFwRM1Id(int id)
        {
            return id.ToString();
        }
    }
}
