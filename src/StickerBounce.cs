/*
 * Launches a sticker on a one-shot arc that peaks above it and to one side, then drops far below
 * the screen, by building a two-key AnimPositionBezier; OnAnimDone then hides the sticker.
 */
using UnityEngine;

public class StickerBounce : MonoBehaviour
{
	public enum BounceDirection{
		Right,
		Left,
		Rand
	}
	
	public float _BounceHeight = 200f;
	public float _BounceLength = 200f;
	public float _Speed = 200f;
	
	public BounceDirection _BounceDirection = BounceDirection.Rand;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public float StartAnim(float startTime)
	{
		int direction = 1;

		if(_BounceDirection == BounceDirection.Rand)
		{
			int  rand = Random.Range(0, 100);
			// An even roll from 0 to 99 bounces right (+1), and an odd one bounces left (-1).
			direction =  (( rand % 2) == 0) ? 1 : -1;
		}
		else
		{
			direction = (_BounceDirection == BounceDirection.Right) ? 1 : -1;
		}
		
		AnimPositionBezier bezier = gameObject.AddComponent<AnimPositionBezier>();
		bezier._Keys = new BezierKey[2];
		
		Vector3 controlPoint = new Vector3(transform.position.x + direction*(_BounceLength/2), transform.position.y + _BounceHeight, transform.position.z);
		// The end point is 1.5 bounce lengths sideways, at y = -2 × Screen.height, well below the
		// screen.
		Vector3 position = new Vector3((transform.position.x + (direction*(_BounceLength)*1.5f)), -(Screen.height*2), transform.position.z);
		float distance = (transform.position - position).magnitude;
		
		// Timing uses the straight-line distance: starting at (0, 0) and going right with the
		// defaults on a 1000-pixel-high screen, the end is (300, -2000), about 2022 units away,
		// which takes about 10.1 s at speed 200.
		float totalTime = distance / _Speed;
		
		float deltaTime = totalTime / (bezier._Keys.Length - 1);
		
		bezier._Keys[0] = new BezierKey();		
		bezier._Keys[0]._StartPoint = transform.position;
		bezier._Keys[0]._ControlPointA = controlPoint;
		bezier._Keys[0]._ControlPointB = controlPoint;
		bezier._Keys[0]._Time = startTime;
		startTime += deltaTime;
		
		bezier._Keys[1] = new BezierKey();		
		bezier._Keys[1]._StartPoint = position;
		bezier._Keys[1]._Time = startTime;
		
		bezier._GenerateRandomControlPoints = false;
		bezier._Mode = Mode.FORWARD_ONESHOT;
		bezier._MessageObject = gameObject;
		
		bezier.Play();
		
		return startTime;
	}
	
	public void OnAnimDone()
	{
		// Turn off the sprite render
		UISprite sprite = (UISprite) gameObject.GetComponentInChildren(typeof(UISprite));
		if(sprite != null)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0f);
		}
		else
		{
			Renderer rend = (Renderer) gameObject.GetComponentInChildren(typeof(Renderer));
			if(rend != null)
			{
				rend.enabled = false;
			}
			
		}
		
	}
}
