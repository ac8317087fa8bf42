/*
 * Holds buffers for one length-prefixed protobuf packet and offers static helpers for protobuf
 * decoding, XOR masking and random numbers. buildProtoPacket serializes a message and prefixes it
 * with a two-byte big-endian length, storing the whole frame in bytes. readLength and bodyLength
 * are counters that Reset clears so an instance can be reused. bodyBytes is allocated once at
 * max_body_length + 2 and is not cleared or resized by Reset.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Text;
using warprotocol;
using ProtoBuf;
using System.Net;
using System.Collections.Generic;

namespace UnityNetwork
{
    public class NetPacket
    {
        public const int max_body_length = 10000;

        public int readLength { get; set; }

        public int bodyLength;

        public byte[] bytes { get; set; }

        public byte[] headBytes { get; set; }

        public byte[] bodyBytes { get; set; }

        public const ushort headLength = 2;

        public int Length;

        public System.Net.Sockets.Socket socket;

        public string mark;

        public NetPacket()
        {
            this.readLength = 0;
            this.bodyLength = 0;
            this.bodyBytes = new byte[max_body_length + 2];
        }

        public void Reset()
        {
            this.readLength = 0;
            this.bodyLength = 0;
        }



        public void buildProtoPacket<T>(T t)
        {
            MemoryStream stream = new MemoryStream();
            ProtoBuf.Serializer.Serialize(stream, t);

            byte[] contents = stream.ToArray();
            // The header counts the body plus its own two bytes, in network byte order: a 40-byte
            // body gives 42, sent as 0x00 0x2A. Because of the cast to short, a body longer than
            // 32765 bytes does not fit in the header.
            byte[] body_length = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(contents.Length + 2)));

            byte[] final_packet = new byte[body_length.Length + contents.Length];
            body_length.CopyTo(final_packet, 0);
            contents.CopyTo(final_packet, body_length.Length);
            this.bytes = final_packet;

        }

        public static T Deserialize<T>(byte[] bs)
        {
            using (MemoryStream ms = new MemoryStream(bs))
            {
                try
                {
                    // On any deserialization error the message is written to the console and
                    // default(T) is returned (null for message classes), so callers must check the
                    // result.
                    T tmp = ProtoBuf.Serializer.Deserialize<T>(ms);
                    return tmp;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Deserialize:" + ex.Message);
                    return default(T);
                }
            }
        }


        /**********加密***************/

        public static int Encode(int contex, int key)
        {
            return encryptDecryptStr(contex, key);
        }

        public static int GetRandomNumber()
        {
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                rng.GetBytes(buffer);
                uint value = BitConverter.ToUInt32(buffer, 0);
                // value % 89999999 lies in 0..89999998, so the result is 10000000..99999998,
                // always an eight-digit number.
                return 10000000 + (int)(value % 89999999u);
            }
        }

        public static int encryptDecryptStr(int p ,int key)
        {
            // XOR with the same key twice gives back the input, so one method both masks and
            // unmasks: 5 ^ 3 = 6 and 6 ^ 3 = 5.
            return p ^ key;
        }

        public static string encryptDecryptStr(string p, byte key)
        {
            byte[] byteArray = Encoding.Default.GetBytes(p);
            for (int i = 0; i < byteArray.Length; i++)
            {
                // Each encoded byte is masked with the same one-byte key, and the bytes pass
                // through Encoding.Default in both directions.
                byteArray[i] =(byte)(byteArray[i] ^ key);
            }
            return Encoding.Default.GetString(byteArray);
        }

        /**********解密***************/
        public static string Decode()
        {
            return null;
        }
    }
}
