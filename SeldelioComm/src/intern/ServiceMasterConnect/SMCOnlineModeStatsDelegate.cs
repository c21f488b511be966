using Seldelio.Comm;
using System;
namespace Seldelio.Comm.intern.ServiceMasterConnect
{
    /// <summary>
    /// Online-mode callback taking xml text, error bits and statistics that may be null.
    /// </summary>
    public delegate void SMCOnlineModeStatsDelegate(String xml, OnlineModeErrorCodeBitmask errorCode, SMCOnlineModeStats? statistics);
}
