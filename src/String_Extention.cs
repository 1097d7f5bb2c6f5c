/*
 * String helpers for cleaning text and checking identifiers.
 */
using System.Text.RegularExpressions;

public static class String_Extention
{
    public static string ReplaceSpecialChars(this string str, string replacement = "")
    {
        // Each run of non-alphanumeric characters becomes one replacement: "Trial with Full" with
        // "_" gives Trial_with_Full.
        return Regex.Replace(str, "[^0-9a-zA-Z]+", replacement);
    }

    public static bool IsValidVariableName(this string str)
    {
        // The pattern anchors only at the end, so the length test rejects "1abc", whose match is
        // just "abc".
        Match match = Regex.Match(str, @"([A-Za-z_][A-Za-z_0-9]*)$");
        if (match.Success && match.Length == str.Length)
        {
            return true;
        }
        return false;
    }
}
