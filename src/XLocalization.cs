/*
 * On the first Get, loads the Localization text asset once, splitting each line at its first '='
 * into key and trimmed text; a later duplicate key overrides an earlier one. Lines without '=', or
 * starting with it, are skipped; an unknown key returns itself.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Тексты по ключу из Resources/Localization (строки "ключ=текст")
/// </summary>
public static class XLocalization
{
    private static Dictionary<string, string> texts;

    public static string Get(string key)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string>();
            foreach (var line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                    texts[line.Substring(0, separator)] = line.Substring(separator + 1).Trim();
            }
        }
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}
