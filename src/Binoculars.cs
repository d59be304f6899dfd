/*
 * Moves this object to follow the mouse in world space while the left button is held, offset by
 * _Offset; T toggles tracking.
 */
using UnityEngine;

public class Binoculars : MonoBehaviour
{
    public Camera _Camera;
    public Vector2 _Offset = Vector2.zero;
    
    private Transform mTransform;
    
    public bool _Track = true;
    
    void Start()
    {
        mTransform = transform;
    }
    
    private void LateUpdate()
    {
        // The toggle runs before the early return so T can switch tracking back on.
        if (Input.GetKeyDown(KeyCode.T))
        {
            _Track = !_Track;
        }

        if(!_Track)
        {
            return;
        }

        if (Input.GetMouseButton(0))
        {
            Vector3 inPos = Input.mousePosition;
            // The depth is the negated camera z, e.g. 10 for a camera at z -10, which places the
            // point on z 0 for an unrotated camera.
            inPos.z = (_Camera.transform.position.z * -1);
            Vector3 outPos = _Camera.ScreenToWorldPoint(inPos);
            outPos.x += _Offset.x;
            outPos.y += _Offset.y;
            mTransform.position = outPos;
        }
    }

    public Vector3 GetScreenPoint()
    {
        // Needs Start to have set mTransform first.
        return _Camera.WorldToScreenPoint(mTransform.position);
    }

    public void EnableTracking()
    {
        _Track = true;
    }
}
