/*
 * Parses an HTTP message incrementally from byte blocks supplied by the caller and hands the
 * finished header and body to an IHTTPDocumentReceiver. ProcessBytes appends input to m_byteBuffer
 * and runs a state machine: the start line goes to HTTPHeader, attribute lines go to
 * HTTPAttributeManager, and the blank line after them triggers ProcessCRLF, which sets the body
 * framing (chunked, Content-Length or read-until-end). Body bytes collect in m_bodyBuffer until
 * the framing says the body is complete or the caller calls EndProcessingBytes.
 * FinalizeBodyProcessing then sets READY and notifies the receiver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Collections;
using Seldelio.Comm.intern.Http.Element;
using Seldelio.Comm.intern.Http.Attachment;

namespace Seldelio.Comm.intern.Http
{
		
	public class HTTPReader
	{
		private const string STR_CONTENT_LENGTH_CANT_BE_LESS_THAN_ZERO = "Content length can't be less than 0!";
		
		private const string STR_CHUNK_SIZE_CANT_BE_LESS_THAN_ZERO = "Chunk size can't be less than 0!";
		
		private TcpClient m_tcpClient;
		
		private ByteBuffer m_byteBuffer = new ByteBuffer();
		
		private IHTTPDocumentReceiver m_documentReceiver;
		
		private HTTPHeader m_header = new HTTPHeader();

		private IDictionary<string, string> m_properties = new Dictionary<string, string>();
		
		private ByteBuffer m_bodyBuffer = new ByteBuffer();
		
		private State m_state;
		
		/// <summary>
		/// Set only in ProcessCRLF. While it holds PROCESSING_ATTRIBUTES, the default branch routes
		/// buffered bytes to the chunk header or body state.
		/// </summary>
		private State m_lastState;
		
		/// <summary>
		/// A positive value means body or chunk bytes are still expected. Zero means none are left
		/// or the next chunk size is not yet read. A negative value means the body runs until
		/// EndProcessingBytes.
		/// </summary>
		private int m_remainingBytesToRead;
		
		private bool m_hasChunk;
		
		public HTTPReader(TcpClient tcpClient, IHTTPDocumentReceiver documentReceiver)
		{
			m_tcpClient = tcpClient;
			m_documentReceiver = documentReceiver;
		}
		
		public bool IsReady()
		{
			return m_state == State.READY;
		}
		
		public bool IsProcessingBody()
		{
			return (m_state == State.PROCESSING_BODY || m_state == State.PROCESSING_CRLF);
		}
		
		public byte[] GetRemainingBytes()
		{
			return m_byteBuffer.GetBytes();
		}
		
		public void  EndProcessingBytes()
		{
			// Covers a read-until-end body and a body still in progress: any leftover buffered
			// bytes are added before the document is delivered.
			if (m_remainingBytesToRead < 0 || m_state == State.PROCESSING_BODY)
			{
				if (m_byteBuffer.HasBytes())
				{
					byte[] byteBufferBytes = m_byteBuffer.GetBytes();
					m_bodyBuffer.AddBytes(byteBufferBytes);
					m_byteBuffer.Clear();
				}
				FinalizeBodyProcessing();
			}
		}
		
		public void  ProcessBytesInternal(byte[] bytes)
		{
			// Skips the start line, so the bytes must begin with attribute lines;
			// EndProcessingBytes then delivers a body whose length was not given.
			m_state = State.PROCESSING_ATTRIBUTES;
			ProcessBytes(bytes, bytes.Length);
			EndProcessingBytes();
		}
		
		public void  ProcessBytes(byte[] bytes, int length)
		{
			m_byteBuffer.AddBytesCounted(length, bytes);
			// While a known body or chunk length exceeds what is buffered, nothing is parsed, and
			// bytes wait until the whole remainder has arrived.
			if (m_remainingBytesToRead > m_byteBuffer.GetBytes().Length)
			{
				return ;
			}
			byte[] lineBytes;
			bool repeat = true;
			while (repeat)
			{
				repeat = false;
				lineBytes = null;
				switch (m_state)
				{
					
					case State.PROCESSING_HEADER: 
						
						lineBytes = m_byteBuffer.ReadLine();
						if (lineBytes != null)
						{
							if (lineBytes.Length == 0)
							{
								//end of header processing
								ProcessCRLF();
							}
							else
							{
								//we modify the header with the associated bytes
								m_header.FromBytes(lineBytes);
								// The first non-empty line is the start line; every later line is
								// an attribute.
								m_state = State.PROCESSING_ATTRIBUTES;
							}
							repeat = true;
						}
						break;
					
					
					case State.PROCESSING_ATTRIBUTES: 
						
						lineBytes = m_byteBuffer.ReadLine();
						if (lineBytes != null)
						{
							if (lineBytes.Length == 0)
							{
								//end of attribute processing
								ProcessCRLF();
							}
							else
							{
								//we modify the properties with the associated bytes
								HTTPAttributeManager.FromBytes(m_properties, lineBytes);
							}
							repeat = true;
						}
						break;
					
					// Handles PROCESSING_CRLF and READY, which have no case of their own. ShowLine
					// peeks without consuming; a leading empty line is a CRLF that is dropped and
					// counted against m_remainingBytesToRead. With nothing buffered, a non-chunked
					// message with no bytes left (Content-Length: 0) is delivered at once.
					default: 
						
						lineBytes = m_byteBuffer.ShowLine();
						if (lineBytes != null || m_byteBuffer.HasBytes())
						{
							if (m_byteBuffer.HasBytes() || (lineBytes != null && lineBytes.Length == 0))
							{
								//If the last state was attribute processing
								if (m_lastState == State.PROCESSING_ATTRIBUTES)
								{
									if (m_hasChunk)
									{
										m_state = State.PROCESSING_CHUNK_HEADER;
									}
									else
									{
										m_state = State.PROCESSING_BODY;
									}
								}
								
								if (lineBytes != null && lineBytes.Length == 0)
								{
									//Strip out the CRLF
									m_byteBuffer.RemoveAnteriorBytes(2);
									m_remainingBytesToRead -= 2;
									m_state = State.PROCESSING_CRLF;
								}
							}
							repeat = true;
						}
						else if (!m_hasChunk && m_remainingBytesToRead == 0)
						{
							//We're out of bytes to read - should be body
							FinalizeBodyProcessing();
						}
						break;
						
					case State.PROCESSING_CHUNK_HEADER: 
						
						lineBytes = m_byteBuffer.ReadLine();
						if (lineBytes != null)
						{
							string sLineBytes = Encoding.UTF8.GetString(lineBytes);
							int semiColonIndex = sLineBytes.IndexOf(";"); //remove any chunk extensions that may be present
							if (semiColonIndex > - 1)
							{
								sLineBytes = sLineBytes.Substring(0, (semiColonIndex) - (0));
							}
							// Chunk sizes are hex, and extensions after ';' are dropped, so "1A;x"
							// gives 26. AllowHexSpecifier reads "FFFFFFFF" as -1 for Int32, which
							// the next check rejects.
							bool chunkSizeParsed = Int32.TryParse(sLineBytes, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out m_remainingBytesToRead);
							if (chunkSizeParsed && m_remainingBytesToRead < 0)
							{
								throw new IOException(STR_CHUNK_SIZE_CANT_BE_LESS_THAN_ZERO);
							}
							// A zero-size chunk ends the body: the following line is read away,
							// and the body state then delivers the document.
							if (chunkSizeParsed && m_remainingBytesToRead == 0)
							{
								//Successfully read nothing from the chunk - this must be the last chunk
								m_hasChunk = false;
								//read the last CRLF pair
								m_byteBuffer.ReadLine();
							}
							m_state = State.PROCESSING_BODY;
							repeat = true;
						}
						break;
					
					case State.PROCESSING_BODY: 
						if (m_remainingBytesToRead > 0)
						{
							byte[] bytesToProcess = m_byteBuffer.GetBytes();
							// Takes at most m_remainingBytesToRead bytes; anything beyond stays in
							// m_byteBuffer for the next step or for GetRemainingBytes.
							if (bytesToProcess.Length <= m_remainingBytesToRead)
							{
								m_bodyBuffer.AddBytes(bytesToProcess);
								m_byteBuffer.Clear();
								m_remainingBytesToRead -= bytesToProcess.Length;
								if (!m_hasChunk)
								{
									if (m_remainingBytesToRead == 0)
									{
										FinalizeBodyProcessing();
									}
								}
							}
							else
							{
								// With 5 bytes left and 8 buffered, 5 go to the body and 3 stay
								// buffered.
								byte[] curBytesToProcess = new byte[m_remainingBytesToRead];
								Array.Copy(bytesToProcess, 0, curBytesToProcess, 0, m_remainingBytesToRead);
								m_bodyBuffer.AddBytes(curBytesToProcess);
								m_byteBuffer.RemoveAnteriorBytes(m_remainingBytesToRead);
								m_remainingBytesToRead = 0;
								if (!m_hasChunk)
								{
									if (m_remainingBytesToRead == 0)
									{
										FinalizeBodyProcessing();
									}
								}
							}
						}
						
						else if (m_remainingBytesToRead < 0)
						{
							//this means that it is a variable length body and we're just reading until we lose the connection
							byte[] bytesToProcess = m_byteBuffer.GetBytes();
							m_bodyBuffer.AddBytes(bytesToProcess);
							m_byteBuffer.Clear();
						}
						else if (m_hasChunk)
						{
							// The CRLF after a chunk's data is handled by the default branch,
							// which then routes to the next chunk header.
							m_state = State.PROCESSING_CRLF;
						}
						
						else
						{
							FinalizeBodyProcessing();
						}
						
						
						// Only chunked bodies loop again here; a non-chunked body waits for the
						// next ProcessBytes call.
						if (m_hasChunk)
						{
							repeat = true;
						}
						break;
					
				}
			}
		}
		
		private void  ProcessCRLF()
		{
			m_hasChunk = false;
			// The Transfer-Encoding key is looked up by its exact spelling and matched with
			// case-sensitive Contains.
			if (m_properties.ContainsKey(HTTPAttribute.TRANSFER_ENCODING.GetAttribute()))
			{
				string transferEncoding;
				m_properties.TryGetValue(HTTPAttribute.TRANSFER_ENCODING.GetAttribute(), out transferEncoding);
				//we've determined it is chunked
				if (transferEncoding.Contains(HTTPTransferEncoding.CHUNKED.GetTypeString()))
				{
					m_hasChunk = true;
				}
			}
			//if it's not transfer encoding, we check for content length
			if (m_hasChunk == false && m_properties.ContainsKey(HTTPAttribute.CONTENT_LENGTH.GetAttribute()) == true)
			{
				string contentLength;
				m_properties.TryGetValue(HTTPAttribute.CONTENT_LENGTH.GetAttribute(), out contentLength);
				// Content-Length is read as decimal: "42" gives 42, a non-numeric value gives 0
				// (an empty body), and a negative value throws.
				if (!Int32.TryParse(contentLength, out m_remainingBytesToRead))
				{
					m_remainingBytesToRead = 0;
				}
				if (m_remainingBytesToRead < 0) //sanity - this should never happen. Someone's being cheeky if it does
				{
					throw new IOException(STR_CONTENT_LENGTH_CANT_BE_LESS_THAN_ZERO);
				}
			}
			//if it's not chunked or have content length, it is a variable length body.
			else
			{
				// A chunked body starts at 0 so the chunk header step sets the size; otherwise -1
				// means read until EndProcessingBytes.
				m_remainingBytesToRead = m_hasChunk ? 0 : -1;
			}
			m_lastState = m_state;
			m_state = State.PROCESSING_CRLF;
		}
		
			
		private void  FinalizeBodyProcessing()
		{
			// Builds the body from all accumulated bytes and the parsed attributes. READY is set
			// before the receiver is called, so IsReady is already true inside the callback.
			HTTPBody body = new HTTPBody();
			body.FromBytes(m_bodyBuffer.GetBytes(), m_properties);
			//reset to the ready state
			m_state = State.READY;			
			m_documentReceiver.OnHTTPDocumentReceived(m_tcpClient, m_header, body.getData());
		}
		
		private enum State 
		{
			PROCESSING_HEADER,
			PROCESSING_ATTRIBUTES,
			PROCESSING_CRLF,
			PROCESSING_CHUNK_HEADER,
			PROCESSING_BODY,
			READY,
		}
	}
}
