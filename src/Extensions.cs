/*
 * Small string helpers used as extension methods. Where the text is too short or a marker is
 * missing, the trimming and searching helpers clamp or fall back instead of throwing. GetBetween
 * and ReplaceFirst search ordinally.
 */
using System;
using System.Linq;

/// <summary>
/// String helpers called as extensions throughout the program.
/// </summary>
public static class Extensions
{
    public static bool IsNullOrEmpty(this string text) => string.IsNullOrEmpty(text);

    public static string[] Split(this string text, string separator, StringSplitOptions options) => text.Split(new[] { separator }, options);

    /// <summary>
    /// A length past the end is clamped, so "abc".Left(5) gives "abc".
    /// </summary>
    public static string Left(this string text, int length) => text.Substring(0, Math.Min(length, text.Length));

    /// <summary>
    /// The start index clamps at 0, so "abc".Right(5) gives "abc" and "abc".Right(2) gives "bc".
    /// </summary>
    public static string Right(this string text, int length) => text.Substring(Math.Max(0, text.Length - length));

    /// <summary>The text between the first start and the end that follows it; empty when either is missing.</summary>
    public static string GetBetween(this string text, string start, string end)
    {
        var from = text.IndexOf(start, StringComparison.Ordinal);
        if (from < 0) return "";
        // For "a[b]c" with "[" and "]", from is 1 and moves to 2, the end is found at 3, and the
        // result is "b". Searching after the start keeps the start text from matching as the end.
        from += start.Length;
        var to = text.IndexOf(end, from, StringComparison.Ordinal);
        return to < 0 ? "" : text.Substring(from, to - from);
    }

    /// <summary>
    /// Keeps only digit characters, so "+1 (23)" gives "123".
    /// </summary>
    public static string ExtractNumber(this string text) => new string(text.Where(char.IsDigit).ToArray());

    public static string ReplaceFirst(this string text, string search, string replace)
    {
        var at = text.IndexOf(search, StringComparison.Ordinal);
        // Only the first match is replaced; with no match the text comes back unchanged.
        return at < 0 ? text : text.Substring(0, at) + replace + text.Substring(at + search.Length);
    }

    public static string ReplaceByEmpty(this string text, string search) => text.Replace(search, "");
}
