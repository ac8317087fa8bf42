/*
 * Encrypts and decrypts data with DES, using a caller-supplied key and the fixed IV in strIV. The
 * byte overloads work on raw arrays. The string overloads UTF-8 encode the plaintext and carry the
 * ciphertext as Base64, so the output of EncryptDES(string) feeds DecryptDES(string). Every method
 * writes its input through a CryptoStream into a MemoryStream. On any exception, each method
 * returns its input unchanged, so a failure has the same type as a result.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using XTool;

public class CryptoUtiliy
{
    /// <summary>
    /// All four methods share this IV, and its UTF-8 bytes must match the DES block size, or each
    /// call falls into its catch branch.
    /// </summary>
    public const string strIV = "Tomas.Vz";

    public CryptoUtiliy()
    { }

    public static byte[] EncryptDes(byte[] content, string strkey)
    {

        try
        {
            // The key's UTF-8 encoding must be 8 bytes for DES; a key of any other length makes
            // CreateEncryptor throw, and the catch returns the plaintext.
            byte[] bytKey = Encoding.UTF8.GetBytes(strkey);
            byte[] bytIV = Encoding.UTF8.GetBytes(strIV);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            using (MemoryStream out_stream = new MemoryStream())
            {
                using (CryptoStream encryptStream = new CryptoStream(out_stream, des.CreateEncryptor(bytKey, bytIV), CryptoStreamMode.Write))
                {
                    encryptStream.Write(content, 0, content.Length);
                    // FlushFinalBlock writes the padded last block, which the output would
                    // otherwise lack; with the default padding, 10 input bytes yield 16 output
                    // bytes.
                    encryptStream.FlushFinalBlock();
                }
                return out_stream.ToArray();
            }
        }
        catch (Exception)
        {
            // A failed encryption hands back the unencrypted input.
            return content;
        }

    }

    public static byte[] DecryptDES(byte[] content, string strKey)
    {
        try
        {
            // 密钥，去加密字符串的钥匙
            byte[] btIV = Encoding.UTF8.GetBytes(strIV);
            byte[] btKey = Encoding.UTF8.GetBytes(strKey);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            using (MemoryStream Memory = new MemoryStream())
            {
                using (CryptoStream Stream = new CryptoStream(Memory, des.CreateDecryptor(btKey, btIV), CryptoStreamMode.Write))
                {
                    Stream.Write(content, 0, content.Length);
                    // In decryption, FlushFinalBlock checks and strips the padding, so a wrong key
                    // or damaged data usually throws here.
                    Stream.FlushFinalBlock();
                }
                return Memory.ToArray();
            }
        }
        catch (Exception ex)
        {
            // Only this overload logs the failure before returning the ciphertext as it is.
            XDebug.Log(ex.Message);
            return content;
        }
    }

    public static string EncryptDES(string content, string strkey)
    {

        try
        {
            byte[] bytKey = Encoding.UTF8.GetBytes(strkey);
            byte[] bytIV = Encoding.UTF8.GetBytes(strIV);
            byte[] bContentIn = Encoding.UTF8.GetBytes(content);

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            using (MemoryStream out_stream = new MemoryStream())
            {
                using (CryptoStream encryptStream = new CryptoStream(out_stream, des.CreateEncryptor(bytKey, bytIV), CryptoStreamMode.Write))
                {
                    encryptStream.Write(bContentIn, 0, bContentIn.Length);
                    encryptStream.FlushFinalBlock();
                }
                // Base64 turns the ciphertext into text, and DecryptDES(string) reverses it first.
                return Convert.ToBase64String(out_stream.ToArray());
            }
        }
        catch (Exception)
        {
            return content;
        }

    }

    public static string DecryptDES(string content, string strKey)
    {
        try
        {
            // Input that is not valid Base64 throws here and is returned unchanged.
            byte[] srcContent = Convert.FromBase64String(content);
            // 密钥，去加密字符串的钥匙
            byte[] btIV = Encoding.UTF8.GetBytes(strIV);
            byte[] btKey = Encoding.UTF8.GetBytes(strKey);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            using (MemoryStream Memory = new MemoryStream())
            {
                using (CryptoStream Stream = new CryptoStream(Memory, des.CreateDecryptor(btKey, btIV), CryptoStreamMode.Write))
                {
                    Stream.Write(srcContent, 0, srcContent.Length);
                    Stream.FlushFinalBlock();
                }
                // The decrypted bytes are read back as UTF-8, matching the encoding used in
                // EncryptDES(string).
                return Encoding.UTF8.GetString(Memory.ToArray());
            }
        }
        catch (Exception)
        {
            return content;
        }
    }
}
