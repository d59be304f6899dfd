/*
 * Groups the letter markers that make up one tracing step.
 */
using System.Collections.Generic;

public class TraceLetterStep
{
    public List<UiTraceLetterMarker> _Items = new List<UiTraceLetterMarker>();
}
