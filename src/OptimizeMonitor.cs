using UnityEngine;

/// <summary>
/// Serializable so object and name pairs can be edited in the inspector when used as a field.
/// </summary>
[System.Serializable]
public class InstanceData
{
    public GameObject _Object = null;
    public string _Name = string.Empty;
}

public class OptimizeMonitor : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
    {
	}
}
