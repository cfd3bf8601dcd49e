// Stands in for NGUI's Localization: the known languages (the "KEY" row of the loaded dictionary) and the
// chosen one, kept in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;

static public class Localization
{
	/// <summary>Key -> values, one per language; the "KEY" entry names the languages.</summary>
	static public Dictionary<string, string[]> dictionary = new Dictionary<string, string[]>();

	static string mLanguage;

	static public string[] knownLanguages
	{
		get
		{
			string[] langs;
			return dictionary.TryGetValue("KEY", out langs) ? langs : null;
		}
	}

	static public string language
	{
		get
		{
			if (string.IsNullOrEmpty(mLanguage))
			{
				string[] langs = knownLanguages;
				mLanguage = PlayerPrefs.GetString("Language", langs != null && langs.Length > 0 ? langs[0] : "English");
			}
			return mLanguage;
		}
		set
		{
			if (mLanguage != value)
			{
				mLanguage = value;
				PlayerPrefs.SetString("Language", value);
			}
		}
	}
}
