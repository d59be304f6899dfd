using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUIBehaviourAnim : MonoBehaviour
{
	protected virtual void OnComplete() { }
	protected virtual void StartAnim() { }
}
