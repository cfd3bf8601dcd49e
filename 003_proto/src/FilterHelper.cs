/*
 * Masks blocked words in SourctText. The newline-separated word list is deduplicated and grouped
 * by first character into _groupDic, and each word is stored without that character. Filter walks
 * the text with i and _cursor kept in step and tries the words for the current character, longest
 * first. Check confirms that the rest of the word follows the cursor, and a hit is overwritten and
 * then skipped. _cursor, _wordlength and _nextCursor are scratch state shared by Filter and Check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class FilterHelper
{
    public string SourctText { get; set; }
    private readonly string BadWord;
    private int _cursor;
    private int _wordlength;
    private int _nextCursor;
    private readonly Dictionary<char, List<string>> _groupDic = new Dictionary<char, List<string>>();

    public FilterHelper(string badWord)
    {
        BadWord = badWord;
    }

    private void LoadDictionary()
    {
        // The dictionary is built only once: later calls see a non-empty _groupDic and skip this
        // block.
        if (!string.IsNullOrEmpty(BadWord) && _groupDic.Count==0)
        {
            var words = BadWord.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var tempWord = new List<string>();
            for (int i = 0, len = words.Length; i < len; i++)
            {
                if (!tempWord.Contains(words[i]))
                {
                    tempWord.Add(words[i]);
                }
            }
            for (int i = 0, len = tempWord.Count; i < len; i++)
            {
                var word = tempWord[i];
                if (word.Length > 0)
                {
                    if (!_groupDic.ContainsKey(word[0]))
                    {
                        _groupDic[word[0]] = new List<string>();
                    }
                    // A one-character word leaves an empty remainder, which Filter treats as an
                    // immediate match.
                    _groupDic[word[0]].Add(word.Substring(1));
                }
            }
        }
    }

    private bool Check(string blackWord)
    {
        _wordlength = 0;
        _nextCursor = _cursor + 1;
        var result = false;
        if (_nextCursor + blackWord.Length > SourctText.Length)
        {
            return false;
        }
        var n = SourctText.IndexOf(blackWord, _nextCursor, StringComparison.CurrentCulture);
        // Only a match that starts exactly at _nextCursor counts; a later occurrence in the text
        // is ignored.
        if (n >= 0 && n == _nextCursor)
        {
            result = true;
            _nextCursor = n + blackWord.Length + 1;
            _wordlength = blackWord.Length;
        }
        return result;
    }

    public string Filter(char replaceChar)
    {
        if (string.IsNullOrEmpty(SourctText))
        {
            return string.Empty;
        }
        LoadDictionary();
        _cursor = 0;
        char[] after = SourctText.ToCharArray();
        for (int i = 0; i < SourctText.Length; i++)
        {
            char word = SourctText[i];
            if (_groupDic.ContainsKey(word))
            {
                var list = _groupDic[word];
                // Longest remainders come first, so with the words "abc" and "ab" the text "abc"
                // is masked whole; an empty remainder sorts last.
                list.Sort((string item1, string item2) => item2.Length.CompareTo(item1.Length));
                for (int j = 0, len = list.Count; j < len; j++)
                {
                    var blackWord = list[j];
                    _wordlength = 0;
                    if (blackWord.Length == 0 || Check(blackWord))
                    {
                        // Masks the first character plus _wordlength more. For the word "ab" and
                        // the text "xabc", i=1 gives _wordlength 1, so after[1] and after[2] are
                        // replaced and the result is x**c.
                        for (int k = 0; k < _wordlength + 1&&after.Length>k+_cursor; k++)
                        {
                            after[k + _cursor] = replaceChar;
                        }
                        _cursor += _wordlength;
                        i += _wordlength;
                        break;
                    }
                }
            }
            _cursor++;
        }
        var toString = new string(after);
        return toString;
    }
}
