/*
 * Holds a list of per-letter tracing records, one TraceData each.
 */
using System.Collections.Generic;

public class TraceHistory
{
    public List<TraceData> _TraceData = new List<TraceData>();
}
