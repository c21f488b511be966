using System;

namespace Seldelio.Comm.intern.ServiceMasterPlus
{
    /// <summary>
    /// Online-mode callback taking xml text, error bits and statistics that may be null.
    /// </summary>
    public delegate void SMPOnlineModeStatsDelegate(String xml, OnlineModeErrorCodeBitmask errorCode, SMPOnlineModeStats? statistics);
}
