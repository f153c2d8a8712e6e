/*
 * Spins about local z, _speed degrees per frame, not per second.
 */
using UnityEngine;

public class RayRotation : MonoBehaviour {

	[SerializeField] float _speed = 1;

	void Update() {
		transform.Rotate(Vector3.forward * _speed);
	}
}
