using UnityEngine;

public static class PlayerPrefsX
{
    /// <summary>
    /// Stores the array as a string of '1' and '0', one character per element.
    /// </summary>
    public static bool SetBoolArray(string key, bool[] boolArray)
    {
        char[] znaci = new char[boolArray.Length];
        for (int i = 0; i < boolArray.Length; i++)
        {
            znaci[i] = boolArray[i] ? '1' : '0';
        }
        PlayerPrefs.SetString(key, new string(znaci));
        return true;
    }

    /// <summary>
    /// The stored array as it was saved, made up to defaultSize elements with defaultValue when it
    /// is shorter; with nothing stored, defaultSize elements of defaultValue.
    /// </summary>
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            bool[] podrazumevani = new bool[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                podrazumevani[i] = defaultValue;
            }
            return podrazumevani;
        }
        string sacuvano = PlayerPrefs.GetString(key);
        bool[] niz = new bool[System.Math.Max(sacuvano.Length, defaultSize)];
        for (int i = 0; i < niz.Length; i++)
        {
            niz[i] = i < sacuvano.Length ? sacuvano[i] == '1' : defaultValue;
        }
        return niz;
    }

    /// <summary>
    /// Stored as comma-separated numbers; with nothing stored, defaultSize elements of defaultValue.
    /// </summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            int[] podrazumevani = new int[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                podrazumevani[i] = defaultValue;
            }
            return podrazumevani;
        }
        string sacuvano = PlayerPrefs.GetString(key);
        if (sacuvano.Length == 0)
        {
            return new int[0];
        }
        return System.Array.ConvertAll(sacuvano.Split(','), int.Parse);
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }
}
