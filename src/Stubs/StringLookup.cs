namespace TelteVio
{
    /// <summary>
    /// Stand-in for the program's hidden string table, which is not part of this project: it
    /// returns the key itself as text (Get(3612) gives "3612"). It holds no table and decodes
    /// nothing.
    /// </summary>
    public static class StringLookup
    {
        public static string Get(int key)
        {
            return key.ToString();
        }
    }
}
