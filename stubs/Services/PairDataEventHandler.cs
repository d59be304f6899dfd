// Stand-in for the maker's game server: the callback that receives loaded pair data.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void PairDataEventHandler(PairData pData, object inUserData);
