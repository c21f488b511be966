/*
 * Holds whether a body is multipart, its attachment type and its MIME boundary: ParseType fills
 * these from a content-type string, and GetTypeString builds one for outgoing messages.
 */
using System;
using Seldelio.Comm.intern.Http.Attachment;

namespace Seldelio.Comm.intern.Http
{
		
	public class HTTPDocumentType
	{
		
		private const string BOUNDARY_STRING = "JCONTROL_MIMEPART";
		
		private const string BOUNDARY_SEQUENCE = "boundary=";
		
		private bool m_isMultipart;
		
		/// <summary>
		/// Keeps BOUNDARY_STRING unless ParseType finds a boundary parameter.
		/// </summary>
		private string m_boundaryString = BOUNDARY_STRING;
		
		private AttachmentType m_attachmentType;
		
		public bool IsMultipart()
		{
			return m_isMultipart;
		}
		
		public void  SetMultipart(bool multipart)
		{
			m_isMultipart = multipart;
		}
		
		public AttachmentType GetAttachmentType()
		{
			return m_attachmentType;
		}
		
		public void  SetAttachmentType(AttachmentType attachmentType)
		{
			m_attachmentType = attachmentType;
		}
		
		public string GetBoundaryString()
		{
			return m_boundaryString;
		}
		
		public void  ParseType(string typeString)
		{
			// Searches a lowercased copy so "Multipart/" or "Boundary=" also match, but cuts the
			// boundary from the original string so its case is kept.
			string lTypeString = typeString.ToLower();
			m_isMultipart = (lTypeString.IndexOf("multipart/") > - 1);
			if (m_isMultipart)
			{
				m_attachmentType = AttachmentType.MIME;
				int boundaryIndex = lTypeString.IndexOf(BOUNDARY_SEQUENCE);
				if (boundaryIndex > - 1)
				{
					boundaryIndex += BOUNDARY_SEQUENCE.Length;
					// A quoted boundary ends at the closing quote, an unquoted one at the next ';'
					// or at the string's end; 'multipart/related; boundary="abc"; type=x' gives
					// abc.
					m_boundaryString = typeString.Substring(boundaryIndex);
					bool quoted = false;
					if (m_boundaryString.StartsWith("\""))
					{
						m_boundaryString = m_boundaryString.Substring(1);
						quoted = true;
					}
					if (quoted)
					{
						int endQuoteIndex = m_boundaryString.IndexOf("\"");
						if (endQuoteIndex > - 1)
						{
							m_boundaryString = m_boundaryString.Substring(0, endQuoteIndex);
						}
					}
					else
					{
						int endOfBoundaryIndex = m_boundaryString.IndexOf(";");
						if (endOfBoundaryIndex > - 1)
						{
							m_boundaryString = m_boundaryString.Substring(0, (endOfBoundaryIndex) - (0));
						}
					}
				}
				else
				{
					// A multipart type without a boundary counts as not multipart, though the
					// attachment type stays MIME.
					m_isMultipart = false;
				}
			}
			else
			{
				m_isMultipart = (lTypeString.IndexOf("application/dime") > - 1);
				if (m_isMultipart)
				{
					m_attachmentType = AttachmentType.DIME;
				}
			}
		}
		
		public string GetTypeString()
		{
			// Every attachment type other than DIME yields multipart/related with the current
			// boundary in quotes.
			if (m_attachmentType == AttachmentType.DIME)
			{
				return "application/dime";
			}
			else
			{
				return "multipart/" + MultipartType.RELATED.GetTypeString() + "; type=text/xml; boundary=\"" + m_boundaryString + "\"";
			}
		}
		
	}
}
