// Stand-in for the program's hidden string table, which is not decoded here: every id gives its
// own decimal text as a placeholder, e.g. 174387348 -> "174387348".
using System.Globalization;

public static class StringResolver
{
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
