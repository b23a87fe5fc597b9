using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public static class KMTools {

    public static void SetActive(GameObject go, bool state) {
        go.SetActive(state);
    }

    /// <summary>
    /// True with a chance of percent in 100.
    /// </summary>
    public static bool OddsByInt(int percent) {
        return Random.Range(0, 100) < percent;
    }

    /// <summary>
    /// Clones prefab under parent with local position, rotation and scale reset; the clone keeps
    /// the prefab's layer. The flags are accepted as the callers pass them and change nothing.
    /// </summary>
    public static T AddChild<T>(GameObject parent, T prefab, bool b1 = true, bool b2 = true, bool b3 = true) where T : Component {
        GameObject go = AddGameObj(parent, prefab.gameObject);
        return go.GetComponent<T>();
    }

    public static GameObject AddGameObj(GameObject parent, GameObject prefab, bool b1 = true, bool b2 = true) {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        return go;
    }

    public static float RoundToDecimal(float value, int digits) {
        return (float)System.Math.Round(value, digits);
    }

    public static T FindInParents<T>(GameObject go) where T : Component {
        Transform t = go.transform;
        while (t != null) {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
            t = t.parent;
        }
        return null;
    }

    /// <summary>
    /// AES with a key made from the password (SHA-256); the random IV goes before the cipher text,
    /// and the whole is given as Base64.
    /// </summary>
    public static string Encrypt(string text, string key) {
        using (Aes aes = Aes.Create()) {
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            aes.GenerateIV();
            byte[] plain = Encoding.UTF8.GetBytes(text);
            byte[] cipher = aes.EncryptCbc(plain, aes.IV);
            byte[] all = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(all, 0);
            cipher.CopyTo(all, aes.IV.Length);
            return System.Convert.ToBase64String(all);
        }
    }

    /// <summary>
    /// Null for an empty text (nothing saved); the empty string for a text that does not decrypt
    /// with this key.
    /// </summary>
    public static string Decrypt(string text, string key) {
        if (string.IsNullOrEmpty(text)) return null;
        byte[] all;
        try {
            all = System.Convert.FromBase64String(text);
        } catch (System.FormatException) {
            return string.Empty;
        }
        if (all.Length <= 16) return string.Empty;
        using (Aes aes = Aes.Create()) {
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            byte[] iv = new byte[16];
            System.Array.Copy(all, iv, 16);
            byte[] cipher = new byte[all.Length - 16];
            System.Array.Copy(all, 16, cipher, 0, cipher.Length);
            try {
                return new UTF8Encoding(false, true).GetString(aes.DecryptCbc(cipher, iv));
            } catch (CryptographicException) {
                return string.Empty;
            } catch (DecoderFallbackException) {
                return string.Empty;
            }
        }
    }
}
