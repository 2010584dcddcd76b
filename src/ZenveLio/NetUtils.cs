/*
 * Static helpers for the network layer: a generic pair that forwards byte conversion to private
 * serializer methods, a pair of byte-array transforms, and JSON encoding and decoding through
 * LitJson.
 */
using TalnoTor.net;
using UnityEngine;

namespace ZenveLio {
	/// <summary>
	/// 简单基础的网络类
	/// </summary>
	public class NetUtils  {

		public static byte[] Proto2Bytes<T>(T data)
		{
			return Serializer_<T>(data);
		}

		public static T Bytes2Proto<T>(byte[] data)
		{
			return Deserialize_<T>(data);
		}

		public static byte[] Serializer_<T>(T msg)
		{
			byte[] dataBuf = null;
			return dataBuf;
		}
		/// <summary>
		/// 序列化/反序列化
		/// </summary>
		private static T Deserialize_<T>(byte[] msg)
		{
			T msgData;
			msgData = default(T);
			return msgData;
		}

		/// <summary>
		/// 加密解密
		/// </summary>
		public static byte[] Encryption(byte[] src)
		{
			string key = GetKey();
			return src;
		}
		public static byte[] Decode(byte[] src)
		{
			string key = GetKey();
			return src;
		}

		static private string GetKey()
		{
			string key = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";
			return key;
		}

		public static LitJson.JsonData DecodeJson(string str)
		{
			// Returns an untyped JsonData tree; use the generic overload below to map onto a
			// concrete type instead.
			return (LitJson.JsonData)LitJson.JsonMapper.ToObject(str);
		}

		public static T DecodeJson<T>(string str)
		{
			// LitJson's mapper fills T by matching JSON object keys to T's public members.
			return (T)LitJson.JsonMapper.ToObject<T>(str);
		}

		public static string EncodeJson(object o)
		{
			// Serializes o with LitJson; DecodeJson<T> with the same type reads the result back.
			return LitJson.JsonMapper.ToJson(o);
		}
	}

}
