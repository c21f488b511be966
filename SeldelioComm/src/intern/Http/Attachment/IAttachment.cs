/*
 * Shape of an attachment codec: decode bytes into parts for a receiver, or encode a part map into
 * bytes.
 */
using Seldelio.Comm.intern.Http.Element;
using System;
using System.Collections.Generic;

namespace Seldelio.Comm.intern.Http.Attachment
{
    public interface IAttachment
    {
        void FromBytes(byte[] bytes, HTTPDocumentType mainType, IHTTPDocumentReceiver receiver);
        byte[] ToBytes(IDictionary<String, HTTPPart> data, HTTPDocumentType mainType);
    }
}
