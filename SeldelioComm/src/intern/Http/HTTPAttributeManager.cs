/*
 * Converts HTTP attribute lines between raw bytes and a string dictionary, and normalizes the
 * casing of known attribute names. FromBytes parses one "name: value" line into a dictionary and
 * passes the name through FormatPropertyKey, so later lookups see the canonical spelling. ToBytes
 * writes a whole dictionary back out as header lines closed by a blank line. FormatProperties
 * rewrites the keys of an existing dictionary in place. The class is static and keeps no state
 * beyond its byte constants.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Seldelio.Comm.intern.Http.Element;
namespace Seldelio.Comm.intern.Http {
	
	public static class HTTPAttributeManager {
		
		private const byte ATTRIBUTE_ASSIGNMENT_CHARACTER = (byte) ':';
		
		private const byte SP_BYTE = (byte) ' ';
		
		private const byte CR_BYTE = (byte) '\r';
		
		private const byte LF_BYTE = (byte) '\n';
		
		/// <summary>
		/// This method formats HTTP attributes to their uniform version
		/// </summary>
		/// <param name="properties"></param>
		public static void  FormatProperties(System.Collections.Generic.IDictionary<string, string> properties)
		{
			// Enumerates a copy because the loop removes and adds keys in the original dictionary,
			// which would otherwise break the enumeration.
			foreach (KeyValuePair<string, string> property in new Dictionary<string, string>(properties))
			{
				string key = property.Key;
				// Null or empty keys are left untouched.
				if (key != null && !("" .Equals(key)))
				{
					string FormatedKey = FormatPropertyKey(key);
					// Only keys whose spelling changes are moved. If the canonical key already
					// exists, it is overwritten, so of two keys that differ only in case just one
					// value survives.
					if (!FormatedKey.Equals(key))
					{
						properties.Remove(key);
						properties[FormatedKey] = property.Value;
					}
				}
			}
		}
		
		/// <summary>
		/// formats a key to its uniform form
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private static string  FormatPropertyKey(string key)
		{
			// Compares case-insensitively against each listed attribute and returns that
			// attribute's own spelling, so "HOST" and "host" both become HOST.GetAttribute().
			// Names not listed here, TRANSFER_ENCODING among them, pass through unchanged.
			if (String.Compare(HTTPAttribute.HOST.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.HOST.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.SERVER.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.SERVER.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.REFERER.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.REFERER.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.USER_AGENT.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.USER_AGENT.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.LOCATION.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.LOCATION.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.CACHE_CONTROL.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.CACHE_CONTROL.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.COOKIE.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.COOKIE.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.SET_COOKIE.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.SET_COOKIE.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.ACCEPT_LANGUAGE.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.ACCEPT_LANGUAGE.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.MAN.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.MAN.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.MX.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.MX.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.ST.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.ST.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.EXT.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.EXT.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.USN.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.USN.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.CONTENT_TYPE.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.CONTENT_TYPE.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.CONTENT_LENGTH.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.CONTENT_LENGTH.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.CONTENT_ID.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.CONTENT_ID.GetAttribute();
			}
			else if (String.Compare(HTTPAttribute.CONNECTION.GetAttribute(), key, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return HTTPAttribute.CONNECTION.GetAttribute();
			}
			else
			{
				return key;
			}
		}
		
		/// <summary> Adds the property parsed from a byte array to an IDictionary</summary>
		/// <param name="properties">- the destination of the parsed attributes
		/// </param>
		/// <param name="bytes">- the byte array to parse</param>
		public static void  FromBytes(System.Collections.Generic.IDictionary<string, string> properties, byte[] bytes)
		{
			// Only a colon strictly inside the line counts: the loop runs from index 1 to Length -
			// 2. A line that starts or ends with ':', or that has no colon, adds nothing.
			int length = bytes.Length - 1;
			for (int i = 1; i < length; i++)
			{
				if (bytes[i] == ATTRIBUTE_ASSIGNMENT_CHARACTER)
				{
					// Splits at the first colon; vBytes is sized Length - 1 - i, exactly the tail
					// after the colon. For "Host: a:80" (10 bytes) the colon is at 4, the key is
					// "Host" and the value bytes " a:80" trim to "a:80", so later colons stay in
					// the value.
					byte[] kBytes = new byte[i];
					Array.Copy(bytes, 0, kBytes, 0, i);
					byte[] vBytes = new byte[length - i];
					Array.Copy(bytes, i + 1, vBytes, 0, vBytes.Length);
					string key = (Encoding.UTF8.GetString(kBytes)).Trim();
					string value = (Encoding.UTF8.GetString(vBytes)).Trim();
					key = FormatPropertyKey(key);
					// An entry with the same normalized key is replaced, so a repeated attribute
					// keeps its last value; return stops the scan after the first colon.
					properties[key] = value;
					return;
				}
			}
		}
		
		/// <summary>
		/// Writes each entry as key, ": ", value, CRLF in the dictionary's enumeration order, then
		/// one more CRLF that ends the header block; an empty dictionary yields just CRLF.
		/// </summary>
		public static byte[] ToBytes(System.Collections.Generic.IDictionary<string, string> properties)
		{
			ByteBuffer bytes = new ByteBuffer();
			foreach(KeyValuePair<string, string> property in properties)
			{				
				byte[] kBytes = Encoding.UTF8.GetBytes(property.Key);
				byte[] vBytes = Encoding.UTF8.GetBytes(property.Value);                
				bytes.AddBytes(kBytes);
				bytes.AddBytes(new byte[]{ATTRIBUTE_ASSIGNMENT_CHARACTER, SP_BYTE});
				bytes.AddBytes(vBytes);
				bytes.AddBytes(new byte[]{CR_BYTE, LF_BYTE});
			}
            //Add the last CRLF according to aHTTP specification
			bytes.AddBytes(new byte[]{CR_BYTE, LF_BYTE});
			return bytes.GetBytes();
		}
	}
}
