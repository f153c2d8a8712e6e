/*
 * Drives a ball's look from the player's movement. Each LateUpdate measures how far the object
 * moved since the previous frame, feeds that speed into a damped spring that squashes the scale
 * target along the last axis of travel, and then rolls the rotation target. The player
 * controller's start and end events set the roll direction and, at movement end, set the roll
 * speed to rotationSpeed. While idle, the roll decays and the ball eases back upright. A level-end
 * event from the WorldManager singleton switches the animator on.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Events;
using DG.Tweening;

public class DiscoBallView : MonoBehaviour
{
	private static readonly int SquashID = Shader.PropertyToID("_Squash");
	private static readonly int RadiusID = Shader.PropertyToID("_Radius");

	private static MaterialPropertyBlock _mpb;

	public PlayerController playerController;

	public MeshRenderer MeshRenderer;
	public Transform scaleTarget;
	public Transform rotationTarget;
	public float CollisionRadius = 0.5f;
	public float VelocityStretch;

	[Header("Spring")] public float Strength = 15f;
	public float Dampening = 0.3f;

	/// <summary>
	/// Spring state: _squash is the current deformation, subtracted from 1 on one scale axis, and
	/// _squashVelocity is its change per frame.
	/// </summary>
	private float _squash;
	private float _squashVelocity;
	private Vector3 _lastPosition;
	private bool firstUpdate = true;

	public Animator animator;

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
		// Needs playerController assigned and the WorldManager singleton reachable, because the
		// listeners below are added without checks.
		_lastPosition = transform.position;

	    playerController.onPlayerMovementStartedEvent.AddListener(OnMovementStarted);
	    playerController.onPlayerMovementEndedEvent.AddListener(OnMovementEnded);

	    UnitySingleton<WorldManager>.GetInstance.OnLevelEndEvent.AddListener(OnLevelEnd);
	}

	private void OnLevelEnd(bool isWin)
	{
        // Runs on a win or a loss alike; isWin is not read.
        animator.enabled = true;
	}

    void LateUpdate()
	{
		Vector3 velocity = (transform.position - _lastPosition) / Time.deltaTime;
		_lastPosition = transform.position;

	    // The first sample is discarded, so the ball starts unsquashed.
	    if (firstUpdate)
	    {
	        velocity = Vector3.zero;
	        firstUpdate = false;
	    }

	    if (Mathf.Abs(velocity.x) > 0)
	    {
	        _ballDirectionHorizontal = true ;
	    }

	    // Checked after x, so motion on z wins when both axes move; with no motion the previous
	    // axis is kept.
	    if (Mathf.Abs(velocity.z) > 0.0f)
	    {
	        _ballDirectionHorizontal = false;
	    }

	    // The target is the negative speed times VelocityStretch. For example, a speed of 5 with
	    // VelocityStretch 0.1 gives -0.5, and from rest with Strength 15 and deltaTime 0.02 the
	    // velocity becomes -0.15.
	    var targetStretch = -Mathf.Abs(velocity.magnitude) * VelocityStretch;
        _squashVelocity += (targetStretch - _squash) * Strength * Time.deltaTime;

		// The divide and multiply by deltaTime cancel, leaving the velocity scaled by (1 -
		// Dampening) each frame. With Dampening 0.3, -0.15 becomes -0.105, so _squash is -0.105
		// and the stretched axis scales to 1.105.
		_squashVelocity = _squashVelocity / Time.deltaTime * (1f - Dampening) * Time.deltaTime;
		_squash += _squashVelocity;
		
        if(_ballDirectionHorizontal)
		    scaleTarget.localScale = new Vector3(1f - _squash, 1f, 1f);
        else
            scaleTarget.localScale = new Vector3(1f , 1f - _squash, 1f);

        RotateNew();
	}

	private void RotateNew()
	{
	    if (!_isMoving)
	    {
	        // Mathf.Lerp clamps its factor. So rotationSpeedDying 5 at deltaTime 0.02 removes 10%
	        // of the roll speed per frame, and a factor over 1 stops the roll at once.
	        _rotationSpeedActual = Mathf.Lerp(_rotationSpeedActual, 0.0f, rotationSpeedDying * Time.deltaTime);
	        FixRotation();
	    }
        
        // Left and right roll about the forward axis, up and down about the left axis, with the
        // sign setting the roll sense.
        var rollAngle = _rotationSpeedActual * Time.deltaTime;

	    if (_movementDirection == EDirection.Left)
	    {
	        rotationTarget.Rotate(Vector3.forward, -rollAngle);
	    }else if (_movementDirection == EDirection.Right)
	    {
	        rotationTarget.Rotate(Vector3.forward, rollAngle);
	    }

	    if (_movementDirection == EDirection.Up)
	    {
            rotationTarget.Rotate(Vector3.left, rollAngle);
        }else if(_movementDirection == EDirection.Down)
	    {
	        rotationTarget.Rotate(Vector3.left, -rollAngle);
        }
    }

    private void FixRotation()
	{
        Vector3 uprightAngles = rotationTarget.eulerAngles;
	    uprightAngles.x =  0;
	    uprightAngles.z = 0;

	    // Eases back upright at rotationFixingPower per second. Only the y angle is kept.
	    rotationTarget.rotation = Quaternion.Lerp(rotationTarget.rotation, Quaternion.Euler(uprightAngles), rotationFixingPower * Time.deltaTime);
	}

	private void OnMovementEnded(Tile startTile, Tile endTile)
	{
	    _isMoving = false;
        // The roll speed is set when movement ends, so the roll plays out after arrival and decays
        // in RotateNew.
        _rotationSpeedActual = rotationSpeed;
    }

	private void OnMovementStarted(Tile startTile, Tile endTile, EDirection direction)
	{
	    _isMoving = true;
	    _movementDirection = direction;

        var localRot = rotationTarget.eulerAngles;
        localRot.x = 0;
        localRot.z = 0;
        // All euler angles end up zero, so each move starts from the unrotated pose.
        localRot = Vector3.zero;
        rotationTarget.eulerAngles = localRot;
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
