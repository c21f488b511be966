using System;

namespace Seldelio.Comm.intern.ServiceMasterCompact
{
    /// <summary>
    /// Online-mode callback taking xml text, error bits and statistics that may be null.
    /// </summary>
    public delegate void SMCompactOnlineModeStatsDelegate(String xml, OnlineModeErrorCodeBitmask errorCode, SMCompactOnlineModeStats? statistics);
}
