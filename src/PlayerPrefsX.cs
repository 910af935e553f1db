using UnityEngine;

public static class PlayerPrefsX
{

    /// <summary>
    /// Stores the array as one string of '0' and '1', one character per element.
    /// </summary>
    public static bool SetBoolArray(string key, bool[] boolArray)
    {
        char[] znakovi = new char[boolArray.Length];
        for (int i = 0; i < boolArray.Length; i++)
            znakovi[i] = boolArray[i] ? '1' : '0';
        PlayerPrefs.SetString(key, new string(znakovi));
        return true;
    }

    /// <summary>
    /// With no stored array, an array of defaultSize elements all set to defaultValue.
    /// </summary>
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            bool[] podrazumevano = new bool[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                podrazumevano[i] = defaultValue;
            return podrazumevano;
        }
        string znakovi = PlayerPrefs.GetString(key);
        bool[] niz = new bool[znakovi.Length];
        for (int i = 0; i < znakovi.Length; i++)
            niz[i] = znakovi[i] == '1';
        return niz;
    }
}
