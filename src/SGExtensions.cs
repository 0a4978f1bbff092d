using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace RENNOTIA
{
	/// <summary>
	/// String, reflection and GameObject helpers used across the project.
	/// </summary>
	public static class SGExtensions
	{
		/// <summary>
		/// Lower-case hexadecimal MD5 of the string's UTF-8 bytes.
		/// </summary>
		public static string Md5Sum(this string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
				StringBuilder result = new StringBuilder(hash.Length * 2);
				foreach (byte b in hash)
				{
					result.Append(b.ToString("x2"));
				}
				return result.ToString();
			}
		}

		/// <summary>
		/// Replaces each key written between open and close, e.g. "{player}", with its value.
		/// A key without a value throws SGKeyNotFoundException when throwOnMissingKey is set and
		/// is left as written otherwise.
		/// </summary>
		public static string ReplaceKeys(this string text, char open, char close, IDictionary<string, string> values, bool throwOnMissingKey)
		{
			StringBuilder result = new StringBuilder();
			int index = 0;
			while (index < text.Length)
			{
				int start = text.IndexOf(open, index);
				int end = start < 0 ? -1 : text.IndexOf(close, start + 1);
				if (end < 0)
				{
					result.Append(text, index, text.Length - index);
					break;
				}

				result.Append(text, index, start - index);
				string key = text.Substring(start + 1, end - start - 1);
				string value;
				if (values.TryGetValue(key, out value))
				{
					result.Append(value);
				}
				else if (throwOnMissingKey)
				{
					throw new SGKeyNotFoundException(key);
				}
				else
				{
					result.Append(text, start, end - start + 1);
				}
				index = end + 1;
			}
			return result.ToString();
		}

		/// <summary>
		/// Reads a colour written as hexadecimal "RRGGBBAA".
		/// </summary>
		public static Color32 ToColor(this string hex)
		{
			return new Color32(Convert.ToByte(hex.Substring(0, 2), 16), Convert.ToByte(hex.Substring(2, 2), 16), Convert.ToByte(hex.Substring(4, 2), 16), Convert.ToByte(hex.Substring(6, 2), 16));
		}

		/// <summary>
		/// Writes the colour as hexadecimal "RRGGBBAA".
		/// </summary>
		public static string ToHex(this Color32 color)
		{
			return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2") + color.a.ToString("X2");
		}

		/// <summary>
		/// Turns a path written with '/' into one with the system's directory separator; null stays
		/// null (a bundle with no cache path is not cached).
		/// </summary>
		public static string ToSystemPath(this string path)
		{
			return path == null ? null : path.Replace('/', Path.DirectorySeparatorChar);
		}

		public static T GetFirstCustomAttribute<T>(this MemberInfo member, bool inherit) where T : Attribute
		{
			object[] attributes = member.GetCustomAttributes(typeof(T), inherit);
			return attributes.Length > 0 ? (T)attributes[0] : null;
		}

		/// <summary>
		/// Whether the type or one of its base types is a closed form of the generic type
		/// definition. A null type extends nothing.
		/// </summary>
		public static bool ExtendsGeneric(this Type type, Type genericDefinition)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				if (t.IsGenericType && t.GetGenericTypeDefinition() == genericDefinition)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Every class of the loaded assemblies that can be assigned to the type, abstract ones
		/// included.
		/// </summary>
		public static IEnumerable<Type> EnumerateAssinableClasses(this Type baseType)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException ex)
				{
					types = ex.Types;
				}

				foreach (Type type in types)
				{
					if (type != null && type.IsClass && !type.IsGenericTypeDefinition && baseType.IsAssignableFrom(type))
					{
						yield return type;
					}
				}
			}
		}

		/// <summary>
		/// The first component of the object that implements the interface T, or null.
		/// </summary>
		public static T GetIComponent<T>(this GameObject gameObject) where T : class
		{
			foreach (Component component in gameObject.GetComponents<Component>())
			{
				T result = component as T;
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}
	}
}
