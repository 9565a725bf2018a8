// Stand-in for the EncryptedPlayerPrefs plugin: PlayerPrefs strings guarded by a checksum made with the keys.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Stores "CHECKSUM:value" under the key, CHECKSUM being the hex HMAC-SHA256 of key and value keyed by all
/// of <see cref="keys"/>. An entry whose checksum fails (edited by hand, or written with other keys) reads as "".
/// </summary>
public class EncryptedPlayerPrefs
{
    public static string[] keys;

    public static void SetString(string key, string value)
    {
        value ??= "";
        PlayerPrefs.SetString(key, Checksum(key, value) + ":" + value);
    }

    /// <summary>Whether the key is stored, whatever its checksum: DEF.LOAD tells no save (no key) from a
    /// save that fails its checksum (an empty value) by its two branches.</summary>
    public static bool HasKey(string key) => PlayerPrefs.HasKey(key);

    /// <summary>The stored value, or "" when it is missing or fails its checksum.</summary>
    public static string GetString(string key) => Read(key) ?? "";

    static string Read(string key)
    {
        if (!PlayerPrefs.HasKey(key)) return null;
        string stored = PlayerPrefs.GetString(key);
        int colon = stored.IndexOf(':');
        if (colon < 0) return null;
        string value = stored.Substring(colon + 1);
        return stored.Substring(0, colon) == Checksum(key, value) ? value : null;
    }

    static string Checksum(string key, string value)
    {
        if (keys == null) throw new InvalidOperationException("EncryptedPlayerPrefs.keys is not set (DEF.Init sets it)");
        byte[] secret = Encoding.UTF8.GetBytes(string.Join("\n", keys));
        return Convert.ToHexString(HMACSHA256.HashData(secret, Encoding.UTF8.GetBytes(key + "\n" + value)));
    }
}
