using System;
using System.Text;

/// <summary>
/// Keyed reversible encoding of the saved values: the text's UTF-8 bytes XORed with the key's,
/// then Base64. NextD(NextE(s, k), k) gives s back.
/// </summary>
public class LoadingWindows
{
    public static string NextE(string _text, string _key)
    {
        return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(_text), _key));
    }

    /// <summary>
    /// Text that is not Base64 (a damaged save) comes back as it is, so the JSON reader rejects it.
    /// </summary>
    public static string NextD(string _encoded, string _key)
    {
        try
        {
            return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(_encoded), _key));
        }
        catch (FormatException)
        {
            return _encoded;
        }
    }

    static byte[] Xor(byte[] _bytes, string _key)
    {
        byte[] keyBytes = Encoding.UTF8.GetBytes(_key);
        for (int i = 0; i < _bytes.Length && keyBytes.Length > 0; i++)
        {
            _bytes[i] ^= keyBytes[i % keyBytes.Length];
        }
        return _bytes;
    }
}
