/*
 * Serializable hint settings: hints set off by a stretch of idle time or by a count of wrong
 * traces, each with its own cancel condition.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class InactiveTimeHint
{
    public TraceHint _HintType;
    public float _TriggerDuration;
    public bool _CancelOnInput;
}

[System.Serializable]
public class WrongTraceHint
{
    public TraceHint _HintType;
    public int _NumWrongTraces;
    public bool _CancelOnCorrectTrace;
}

[System.Serializable]
public class HintTriggers
{
    public List<InactiveTimeHint> _InactiveTimeHints;
    public List<WrongTraceHint> _WrongTraceHints;
}
