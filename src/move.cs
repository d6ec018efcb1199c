/*
 * Moves the object each frame from the Horizontal and Vertical input axes.
 */
using UnityEngine;

public class move : MonoBehaviour
{
	public float speed = 3f;

	public virtual void Update()
	{
		Vector3 position = transform.position;
		// Positive Horizontal input decreases x, while vertical motion runs at half speed.
		position.x = position.x - Input.GetAxis("Horizontal") * Time.deltaTime * speed;
		position.y = position.y + Input.GetAxis("Vertical") * Time.deltaTime * speed / 2f;
		transform.position = position;
	}
}
