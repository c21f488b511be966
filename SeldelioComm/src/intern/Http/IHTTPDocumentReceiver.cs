/*
 * Callback for a decoded document; Dime.FromBytes calls it with null client and header and the
 * part map.
 */
using Seldelio.Comm.intern.Http.Element;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Seldelio.Comm.intern.Http
{
    public interface IHTTPDocumentReceiver
    {
        void OnHTTPDocumentReceived(TcpClient tcpClient, HTTPHeader header, IDictionary<String, HTTPPart> data);
    }
}
