//使用加密必须引用命名空间 using System.Security
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Reversible string encryption with 3DES in ECB mode and PKCS7 padding. The 3DES key is the MD5
/// hash of the UTF-8 key string, so any key text yields the 16 bytes that 3DES accepts.
/// </summary>
public class EncryptionTool
{
    //加密服务(可逆)
    public static string EncryptString(string Text, string Key)
    {
        // 3DES算法
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
        // MD5算法(128位)
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] buffer = Encoding.UTF8.GetBytes(Key);//新建byte类型使用UTF8格式
        // temp first holds the key hash and is later overwritten with the ciphertext, since the
        // hash is no longer needed once des.Key is set.
        byte[] temp = md5.ComputeHash(buffer);
        // 设置3DES密匙
        des.Key = temp;
        // 设置加密模式
        des.Mode = CipherMode.ECB;
        // 设置填充模式
        des.Padding = PaddingMode.PKCS7;
        // 初始化算法
        ICryptoTransform ct = des.CreateEncryptor();
        // 加密数据
        byte[] buf = Encoding.UTF8.GetBytes(Text);
        try
        {
            // TransformFinalBlock pads and encrypts the whole buffer in one call. The finally
            // block releases the transform and clears both providers even if this throws.
            temp = ct.TransformFinalBlock(buf, 0, buf.Length);
        }
        finally
        {
            ct.Dispose();
            des.Clear();
            md5.Clear();
        }
        // The ciphertext is Base64 encoded so it can be stored as text; DecryptString undoes this
        // step first.
        return Convert.ToBase64String(temp);
    }


    // 解密service
    public static string DecryptString(string Text, string Key)
    {
        // 3DES算法
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

        // MD5算法(128位)
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

        byte[] buffer = Encoding.UTF8.GetBytes(Key);
        byte[] temp = md5.ComputeHash(buffer);

        // 设置3DES密匙
        des.Key = temp;

        // 设置加密模式
        des.Mode = CipherMode.ECB;

        // 设置填充模式
        des.Padding = PaddingMode.PKCS7;

        // 初始化解密算法
        ICryptoTransform ct = des.CreateDecryptor();
        // 解密数据
        try
        {
            // Malformed Base64, a wrong key or bad padding throws here. The exception is logged
            // and an empty string is returned, so callers cannot tell a failure from empty
            // plaintext.
            byte[] buf = Convert.FromBase64String(Text);
            temp = ct.TransformFinalBlock(buf, 0, buf.Length);
        }
        catch(Exception ex)
        {
            Debug.Log(ex.Message);
            return "";
        }
        finally
        {
            ct.Dispose();
            des.Clear();
            md5.Clear();
        }
        // The bytes are decoded as UTF-8, the same encoding EncryptString used on the plaintext.
        return Encoding.UTF8.GetString(temp);
    }
}
