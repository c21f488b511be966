/*
 * Mutable holder for one document part: an id, a header property map and the body bytes. Setters
 * store the given references, so later changes to that map or array show through the part.
 */
using System;
using System.Collections.Generic;

namespace Seldelio.Comm.intern.Http.Element
{
	public class HTTPPart
	{

        /// <summary>
        /// Starts as an empty string, while properties and content stay null until set.
        /// </summary>
        private String m_id = "";
        private IDictionary<String, String> m_properties;
        private byte[] m_content;
        public void SetID(String id)
        {
            m_id = id;
        }

        public String GetID()
        {
            return m_id;
        }

        public void SetProperties(IDictionary<String, String> properties)
        {
            m_properties = properties;
        }

        public IDictionary<String, String> GetProperties()
        {
            return m_properties;
        }

        public void SetContent(byte[] content)
        {
            m_content = content;
        }

        public byte[] GetContent()
        {
            return m_content;
        }
	}
}
