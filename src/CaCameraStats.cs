/*
 * Draws debug labels at _Position showing the object's scaled local position and its forward and
 * up directions. The directions are given in the parent's space when a parent exists.
 */
using UnityEngine;

//------------------------------------------------------------

public class CaCameraStats : MonoBehaviour
{
	public Vector2 _Position = new Vector2(500.0f, 0.0f);
	
	void OnGUI()
	{
		// The labels are drawn in blue, and the colour is reset to white afterwards rather than to
		// its earlier value.
		GUI.contentColor = Color.blue;
		
		string	str;
		Vector3	v;
		// The local position is multiplied by 3.28 before it is shown with three decimals.
		v = transform.localPosition * 3.28f;
		str = string.Format("Position(f): {0:F3}, {1:F3}, {2:F3}", v.x, v.y, v.z);
		GUI.Label(new Rect(_Position.x, _Position.y, 200, 20), str);

		
		// The rows are offset by 10 pixels while each label is 20 pixels high.
		GUI.Label(new Rect(_Position.x, _Position.y + 10, 200, 20), "Orientation");
		
		if (transform.parent)
			v = transform.parent.InverseTransformDirection(transform.forward);
		else
			v = transform.forward;
		str = string.Format("At: {0:F3}, {1:F3}, {2:F3}", v.x, v.y, v.z);
		GUI.Label(new Rect (_Position.x, _Position.y + 20, 200, 20), str);
		
		if (transform.parent)
			v = transform.parent.InverseTransformDirection(transform.up);
		else
			v = transform.up;
		str = string.Format("Up: {0:F3}, {1:F3}, {2:F3}", v.x, v.y, v.z);
		GUI.Label(new Rect (_Position.x, _Position.y + 30, 200, 20), str);
		GUI.contentColor = Color.white;
	}
}
