// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		// Stored negated so that a copy made without constructors starts enabled.
		internal bool mDisabled;

		public bool enabled
		{
			get { return !mDisabled; }
			set
			{
				if (mDisabled == !value) return;
				mDisabled = !value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null) Engine.Refresh(mb);
			}
		}
	}
}
