using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Collections;
using Seldelio.Comm.intern.Http.Element;
using System.Net.Sockets;

namespace Seldelio.Comm.intern.Http
{
		
	public class HTTPWriter
	{
		private const string PORT_SEPARATOR = ":";
		
		/// <summary>
		/// Converts a web message to a byte array
		/// </summary>
		/// <param name="tcpClient"></param>
		/// <param name="header"> -
		/// the header for the message
		/// </param>
		/// <param name="attachmentType"> -
		/// the attachment type for the message
		/// </param>
		/// <param name="connectionType"> -
		/// the connection type for the message
		/// </param>
		/// <param name="part"> -
		/// the part to be sent in the message
		/// </param>
		/// <returns>
		/// the message formatted in a byte array
		/// </returns>
		public static byte[] ToBytes(TcpClient tcpClient, HTTPHeader header, AttachmentType attachmentType, ConnectionType connectionType, HTTPPart part)
		{
			// The part is keyed by its ID, so the overload below takes its single-part path.
			IDictionary<string, HTTPPart> data = new Dictionary<string, HTTPPart>();
			data[part.GetID()] = part;
			return ToBytes(tcpClient, header, attachmentType, connectionType, data);
		}
		
		/// <summary>
		/// Converts a web message into a byte array
		/// </summary>
		/// <param name="tcpClient"></param>
		/// <param name="header"> -
		/// the header for the message
		/// </param>
		/// <param name="attachmentType"> -
		/// the attachment type for the message
		/// </param>
		/// <param name="connectionType"> -
		/// the connection type for the message
		/// </param>
		/// <param name="data"> -
		/// the parts to be sent out in the message
		/// </param>
		/// <returns>
		/// the web message formatted into a byte array
		/// </returns>
		public static byte[] ToBytes(TcpClient tcpClient, HTTPHeader header, AttachmentType attachmentType, ConnectionType connectionType, IDictionary<string, HTTPPart> data)
		{
			HTTPDocumentType documentType = new HTTPDocumentType();
			HTTPBody body = new HTTPBody();
			IDictionary<string, string> properties;
			if (data == null)
			{
				properties = new Dictionary<string, string>();
			}
			else
			{
				int numParts = data.Count;
				//We check if it should be multipart based on the number of parts in the send request
				
				if (numParts > 1)
				{
					documentType.SetMultipart(true);
					documentType.SetAttachmentType(attachmentType);
					//The HTTPBody is constructed by the properties of the multipart
					properties = new Dictionary<string, string>();
					properties[HTTPAttribute.CONTENT_TYPE.GetAttribute()] = documentType.GetTypeString();
				}
				else if (numParts == 0)
				{
					properties = new Dictionary<string, string>();
				}
				else
				{
					// A single part's own properties serve as the message headers.
					IEnumerator<HTTPPart> enumerator = data.Values.GetEnumerator();
					enumerator.MoveNext();
					properties = enumerator.Current.GetProperties();
					if (properties == null)
					{
						properties = new Dictionary<string, string>();
					}
				}
				body.SetData(data);
			}
			
			//If it is a request, we should have the host key
			if (header.GetHeaderType() != HTTPHeaderType.RESPONSE && header.GetVersion() == HTTPHeaderVersion.HTTP1_1 && !properties.ContainsKey(HTTPAttribute.HOST.GetAttribute()))
			{
			    var ipEndPoint = (IPEndPoint)tcpClient.Client.RemoteEndPoint;
                properties[HTTPAttribute.HOST.GetAttribute()] = ipEndPoint.Address.ToString() + PORT_SEPARATOR + ipEndPoint.Port.ToString();
			}
			
			//Connection type, if exists, should be either close or KeepAlive
			if (connectionType != null)
			{
				// A given connection type overrides any Connection value taken from the part.
				properties[HTTPAttribute.CONNECTION.GetAttribute()] = connectionType.GetTypeString();
			}
			
			bool chunked = false;
			if (properties.ContainsKey(HTTPAttribute.TRANSFER_ENCODING.GetAttribute()))
			{
				// This is a substring match, so a list such as "gzip, chunked" also counts as
				// chunked.
				if (properties[HTTPAttribute.TRANSFER_ENCODING.GetAttribute()].Contains(HTTPTransferEncoding.CHUNKED.GetTypeString()))
				{
					chunked = true;
				}
			}
			
			ByteBuffer buffer = new ByteBuffer();
			buffer.AddBytes(header.ToBytes());
			
			byte[] bodyBytes = body.ToBytes(documentType);
			if (bodyBytes == null)
			{
				if (!chunked)
				{
					// Content-Length must be set before the headers are serialized below, and is
					// left out when chunked since the two conflict.
					properties[HTTPAttribute.CONTENT_LENGTH.GetAttribute()] = "0";
				}
				buffer.AddBytes(HTTPAttributeManager.ToBytes(properties));
				//If it is chunked, we add the last "chunk" that specifies the body has ended,
				//as well as the last CRLF pair
				if (chunked)
				{
					buffer.AddBytes(new byte[]{48, 13, 10, 13, 10});
				}
			}
			else
			{
				if (!chunked)
				{
					properties[HTTPAttribute.CONTENT_LENGTH.GetAttribute()] = "" + bodyBytes.Length;
				}
				buffer.AddBytes(HTTPAttributeManager.ToBytes(properties));
				if (chunked)
				{
					// The whole body goes out as one chunk whose size is in hex, e.g. 300 bytes
					// gives "12C\r\n".
					byte[] bodyLengthBytes = Encoding.UTF8.GetBytes(string.Format("{0:X}\r\n", bodyBytes.Length));
					buffer.AddBytes(bodyLengthBytes); //the length of the chunk in hex plus CRLF
				}
				buffer.AddBytes(bodyBytes);
				//If it is chunked, we add the last "chunk" that specifies the body has ended,
				//as well as the last CRLF pair
				if (chunked)
				{
					// The leading CRLF ends the data chunk before the terminating chunk.
					buffer.AddBytes(new byte[]{13, 10, 48, 13, 10, 13, 10});
				}
			}
			return buffer.GetBytes();
		}

	}
}
