/*
 * Animates a worm model that follows its parent PlayerController's moves. On a move start it turns
 * the model to face the move, tweens blend shape 0 of the body and eyes from 100 to a value chosen
 * by move length, and fires the Run trigger. On a move end it tweens the weight back to 100 and
 * fires Hit. _isMoving pairs the two handlers, so a second start or an unmatched end is ignored.
 * Each handler then raises its own event, and the end event carries the destination tile.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Events;
using System;
using DG.Tweening;

public class WormPlayerView : UnitySingleton<WormPlayerView>
{

	private static MaterialPropertyBlock _mpb;
	private PlayerController _playerController;

	public Transform snakeTransform;
	public Animator snakeAnimator;

    public SkinnedMeshRenderer BodyRenderer;
	public SkinnedMeshRenderer EyesRenderer;

	private bool _ballDirectionHorizontal;

	public bool Test;
	public float CollisionRadius = 0.5f;

	private bool _isMoving;
	private bool firstUpdate = true;

	public TemplateEvent<Tile> handleMovementEndedEvent = new TemplateEvent<Tile>();
	public UnityEvent handleMovementStartedEvent = new UnityEvent();

	private void OnEnable()
	{
		
		// Needs a PlayerController on this object or a parent. The listeners added here are
		// removed in OnDisable, so each enable holds one subscription.
		_playerController = GetComponentInParent<PlayerController>();

	    _playerController.onPlayerMovementStartedEvent.AddListener(HandleMoveStarted);
	    _playerController.onPlayerMovementEndedEvent.AddListener(HandleMoveEnded);

		_isMoving = false;
	}

	private void HandleMoveEnded(Tile startTile, Tile endTile)
	{
		
		if (!_isMoving)
			return;

		_isMoving = false;
		
		// Cancelling first stops a still-running expand tween, so two tweens never write the same
		// weight.
		LeanTween.cancel(gameObject);
		float currentSize = BodyRenderer.GetBlendShapeWeight(0);

		LeanTween.value(gameObject, AdjustSize,currentSize , 100f, UnitySingleton<GameConfig>.GetInstance.shrinkAnimTime).setEaseInOutSine();
		snakeAnimator.SetTrigger("Hit");

		handleMovementEndedEvent.Invoke(endTile);
	}

	private void HandleMoveStarted( Tile startTile, Tile endTile, EDirection direction)
	{
		if (startTile == endTile)
			return;

		if (_isMoving)
			return;

		_isMoving = true;
        // X differences are checked before Y, so a move that changes both faces left or right.
        if (startTile.X > endTile.X)
		{	
			RotateToDirection(EDirection.Left);
		}
		else if (startTile.X < endTile.X)
		{
			 RotateToDirection(EDirection.Right);
		}
		else if (startTile.Y > endTile.Y)
		{
			 RotateToDirection(EDirection.Down);
		}
		else if (startTile.Y < endTile.Y)
		{
			 RotateToDirection(EDirection.Up);
		}

		// For a straight move this is the tile distance: 1 step gives weight 75, 2 steps give 30,
		// and any other distance gives 0.
		int diff = Mathf.Abs(endTile.X - startTile.X + endTile.Y - startTile.Y);
	    int blendShapeToValue = 0;
		    if (diff == 2)
		    {
			    blendShapeToValue = 30;
		    }
		    else if (diff == 1)
		    {
			    blendShapeToValue = 75;
		    }

		
		LeanTween.cancel(gameObject);
		// The weight snaps to 100 first, so the tween starts from the same value whatever the
		// previous move left.
		AdjustSize(100);
		LeanTween.value(gameObject,AdjustSize, 100f, blendShapeToValue, UnitySingleton<GameConfig>.GetInstance.expandAnimTime).setEaseInOutSine();
	    snakeAnimator.SetTrigger("Run");

		handleMovementStartedEvent.Invoke();
	}


	void AdjustSize(float value)
	{
		BodyRenderer.SetBlendShapeWeight(0,value);
		EyesRenderer.SetBlendShapeWeight(0, value);
	}

	

	private void OnDisable()
	{
		// Failures here, such as a null controller, are logged as warnings rather than thrown.
		try
		{
			_playerController.onPlayerMovementStartedEvent.RemoveListener(HandleMoveStarted);
            _playerController.onPlayerMovementEndedEvent.RemoveListener(HandleMoveEnded);
		}
		catch (Exception e)
		{

			Debug.LogWarning(e.ToString());
		}

	}

	private void RotateToDirection(EDirection direction)
	{
	    // Yaw in degrees about local y: Down 0, Left 90, Up 180, Right 270. Any other direction
	    // faces the same way as Down.
	    int rotationValue = 0;
	    switch (direction)
	    {

	        case EDirection.Up:
	            rotationValue = 180;
	            break;
	        case EDirection.Down:
	            rotationValue = 0;
	            break;
	        case EDirection.Left:
	            rotationValue = 90;
	            break;
	        case EDirection.Right:
	            rotationValue = 270;
	            break;
	        default:
	            rotationValue = 0;
	            break;
	    }

	    Rotate(rotationValue);
	}

    private void Rotate(int angle)
    {
        snakeTransform.localRotation = Quaternion.Euler(0, angle, 0);
    }

    private void OnDrawGizmos()
	{
		if (Test)
		{
			Gizmos.DrawWireSphere(transform.position, CollisionRadius);
		}
	}
}
