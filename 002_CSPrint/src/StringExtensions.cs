/*
 * Parses a string as an int, returning 0 when parsing fails.
 */
namespace CSPrint;

public static class StringExtensions
{
    public static int ToInt(this string str)
    {
        var isParsed = int.TryParse(str, out var result);
        return isParsed ? result : 0;
    }
}
