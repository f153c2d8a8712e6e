/*
 * Applies the same velocity-driven squash-and-stretch spring as the ball view to a scale target,
 * without the roll. Each LateUpdate derives speed from the position change since the previous
 * frame and springs _squash toward a negative target proportional to that speed. It then shrinks
 * or grows the x or y scale by that amount, depending on the last axis of travel. Movement start
 * and end events from the player controller record the direction and the moving state.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Events;
using DG.Tweening;

public class SquashAndStretchTransform : MonoBehaviour
{
	private static readonly int SquashID = Shader.PropertyToID("_Squash");
	private static readonly int RadiusID = Shader.PropertyToID("_Radius");

	private static MaterialPropertyBlock _mpb;

	public PlayerController playerController;

	public MeshRenderer MeshRenderer;
	public Transform scaleTarget;

	public float CollisionRadius = 0.5f;
	public float VelocityStretch;

	[Header("Spring")] public float Strength = 15f;
	public float Dampening = 0.3f;

	private float _squash;
	private float _squashVelocity;
	private Vector3 _lastPosition;
	private bool firstUpdate = true;

	[Header("Rotation")] public float rotationSpeed = 10f;
	public float rotationSpeedDying = 5f;
	public float rotationFixingPower = 5f;
	public float rotationDeath = 50f;

	private bool _ballDirectionHorizontal;
	private float _rotationSpeedActual = 0f;
	private EDirection _movementDirection;
	private bool _isMoving;

	// Use this for initialization
	void Start ()
	{
		// The first LateUpdate discards its velocity and overwrites this value, so it only seeds
		// the reference position.
		_lastPosition = transform.position;

	    playerController.onPlayerMovementStartedEvent.AddListener(OnMovementStarted);
	    playerController.onPlayerMovementEndedEvent.AddListener(OnMovementEnded);

	    UnitySingleton<WorldManager>.GetInstance.OnLevelEndEvent.AddListener(OnLevelEnd);
	}

	private void OnLevelEnd(bool isWin)
	{
	}

    void LateUpdate()
	{
		Vector3 velocity = (transform.position - _lastPosition) / Time.deltaTime;
		_lastPosition = transform.position;

	    if (firstUpdate)
	    {
	        velocity = Vector3.zero;
	        firstUpdate = false;
	    }

	    // Scale follows the last axis that had motion, with z checked second so it wins. Motion on
	    // x stretches local x; motion on z stretches local y.
	    if (Mathf.Abs(velocity.x) > 0)
	    {
	        _ballDirectionHorizontal = true ;
	    }

	    if (Mathf.Abs(velocity.z) > 0.0f)
	    {
	        _ballDirectionHorizontal = false;
	    }

	    var targetStretch = -Mathf.Abs(velocity.magnitude) * VelocityStretch;
        _squashVelocity += (targetStretch - _squash) * Strength * Time.deltaTime;

		// The net effect is velocity times (1 - Dampening). With Dampening 0.3, 70% of the
		// velocity carries into the next frame, so values near 1 settle fast and values near 0
		// keep oscillating longer.
		_squashVelocity = _squashVelocity / Time.deltaTime * (1f - Dampening) * Time.deltaTime;
		_squash += _squashVelocity;
		
        if(_ballDirectionHorizontal)
		    scaleTarget.localScale = new Vector3(1f - _squash, 1f, 1f);
        else
            scaleTarget.localScale = new Vector3(1f , 1f - _squash, 1f);
    }

	private void OnMovementEnded(Tile startTile, Tile endTile)
	{
	    _isMoving = false;
        _rotationSpeedActual = rotationSpeed;
    }

	private void OnMovementStarted(Tile startTile, Tile endTile, EDirection direction)
	{
	    _isMoving = true;
	    _movementDirection = direction;
	}

    private void RotateOld()
	{
		if (MeshRenderer == null)
			return;

		//Rotate
		Vector2 tmpOffset = MeshRenderer.material.mainTextureOffset;

		if (_ballDirectionHorizontal)
		{
            tmpOffset.x += _squashVelocity;
		}
		else
		{
			tmpOffset.y += _squashVelocity;
		}

		MeshRenderer.material.mainTextureOffset = tmpOffset;
	}
}
