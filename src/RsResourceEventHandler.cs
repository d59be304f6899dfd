/*
 * Handler of RsResourceManager loads: URL, outcome, progress and loaded object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void RsResourceEventHandler(string inURL, RsResourceLoadEvent inEvent, float inProgress, object inObject);
