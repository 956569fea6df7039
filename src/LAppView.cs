using UnityEngine;

/// <summary>
/// Turns the touches on the character and the device's tilt into the model's drag, accelerometer,
/// tap, flick and shake. View units: the character's centre is 0 and half the screen height is 1,
/// with y downwards as on the model's canvas.
/// </summary>
public class LAppView
{
	/// <summary>A touch that moves this far is a flick, and no longer a tap.</summary>
	private const float FLICK_DISTANCE = 0.3f;

	/// <summary>A change of acceleration this large in one frame is a shake.</summary>
	private const float SHAKE_ACCELERATION = 1.5f;

	private const float SHAKE_INTERVAL = 1f;

	/// <summary>The share of the way to its target that the look moves each frame.</summary>
	private const float FOLLOW = 0.1f;

	private LAppModel model;

	private Transform transform;

	private float viewHeight = 1f;

	private bool accelEnabled;

	private Vector3 lastAcceleration;

	private Vector3 acceleration;

	private float shakeWait;

	private Vector2 target;

	private Vector2 drag;

	private Vector2 touchStart;

	private bool touching;

	private bool moved;

	public LAppView(LAppModel in_model, Transform in_transform)
	{
		model = in_model;
		transform = in_transform;
	}

	public void StartAccel()
	{
		accelEnabled = true;
		lastAcceleration = Input.acceleration;
	}

	/// <summary>The model's canvas: the look is kept within its height.</summary>
	public void SetupView(float width, float height)
	{
		viewHeight = height / width;
	}

	public void Update(Vector3 in_acceleration)
	{
		drag = drag + (target - drag) * FOLLOW;
		model.setDrag(drag.x, drag.y);
		if (!accelEnabled)
		{
			return;
		}
		shakeWait -= Time.deltaTime;
		if (shakeWait <= 0f && (in_acceleration - lastAcceleration).magnitude > SHAKE_ACCELERATION)
		{
			shakeWait = SHAKE_INTERVAL;
			model.ShakeEvent();
		}
		lastAcceleration = in_acceleration;
		acceleration = acceleration + (in_acceleration - acceleration) * FOLLOW;
		model.setAccel(acceleration.x, acceleration.y, acceleration.z);
	}

	/// <summary>A screen position (pixels, y up) in view units.</summary>
	private Vector2 ToView(Vector3 inputPos)
	{
		float half = Screen.height / 2f;
		Vector3 centre = transform.position;
		return new Vector2((inputPos.x - Screen.width / 2f - centre.x) / half, -(inputPos.y - half - centre.y) / half);
	}

	public void TouchesBegan(Vector3 inputPos)
	{
		touchStart = ToView(inputPos);
		touching = true;
		moved = false;
	}

	/// <summary>The character looks at the touch; the first move past the flick distance flicks there.</summary>
	public void TouchesMoved(Vector3 inputPos)
	{
		if (!touching)
		{
			return;
		}
		Vector2 pos = ToView(inputPos);
		target = new Vector2(Mathf.Clamp(pos.x, -1f, 1f), Mathf.Clamp(-pos.y, -viewHeight, viewHeight));
		if (!moved && Vector2.Distance(pos, touchStart) > FLICK_DISTANCE)
		{
			moved = true;
			model.FlickEvent(pos.x, pos.y);
		}
	}

	/// <summary>The look returns; a touch that did not move is a tap where it began.</summary>
	public void TouchesEnded(Vector3 inputPos)
	{
		target = Vector2.zero;
		if (touching && !moved)
		{
			model.TapEvent(touchStart.x, touchStart.y);
		}
		touching = false;
	}
}
