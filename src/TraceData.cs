/*
 * Serializable tracing record for one letter: a count, completed trace modes, recent modes and a
 * song flag.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TraceData
{
    public int _Letter = -1;
    public int _Count = 0;
    public int _NumTraceModesCompleted = 0;
    public List<TraceMode> _Last3ModesPlayed = new List<TraceMode>();
    public bool _PlaySong = true;
}
