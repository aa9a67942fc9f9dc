// Stand-in for the third-party EncryptedPlayerPrefs script (not its code): it encrypts and
// decrypts nothing, and reads the value straight from PlayerPrefs.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }
}
