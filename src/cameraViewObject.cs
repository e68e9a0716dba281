/*
 * Orbits the camera about the world origin and shifts its height by mouse drag, ignoring drags
 * while the pointer is over any GUITexture under guiObject. Velocity eases toward zero, height
 * stays within 0..5, and the camera always faces (0, 1.5, 0).
 */
using UnityEngine;

public class cameraViewObject : MonoBehaviour 
{
	public GameObject guiObject;
	
	private Vector2 rotationVelocity;

	void Start () 
	{
	}


	void Update () 
	{
		/* Mouse event */
		bool bZoom = false;

		if( guiObject != null )
		{
			GUITexture[] tex = guiObject.GetComponentsInChildren<GUITexture>();
			
			foreach(GUITexture t in tex)
			{
				if (t.HitTest (Input.mousePosition)) 
					bZoom = true;
			}
		}

		// event situation 
		if( !bZoom )
			if (Input.GetMouseButton (0) || Input.GetMouseButton (1)) 
		{

			// The horizontal delta's magnitude is raised to the power 1.5 and its sign kept, so a
			// delta of 2 adds about 2.83 degrees.
			rotationVelocity.x = rotationVelocity.x + Mathf.Pow (Mathf.Abs (Input.GetAxis ("Mouse X")), 1.5f) * Mathf.Sign(Input.GetAxis ("Mouse X"));
			rotationVelocity.y = rotationVelocity.y - Input.GetAxis ("Mouse Y") * 0.04f;
		}

		Vector3 position = transform.position;
		position.y = transform.position.y + rotationVelocity.y;
		transform.position = position;


		transform.RotateAround (Vector3.zero, Vector3.up, rotationVelocity.x);

		rotationVelocity = Vector2.Lerp (rotationVelocity, Vector2.zero, Time.deltaTime * 10);

		Vector3 clamped = transform.position;
		clamped.y = Mathf.Clamp (transform.position.y, 0, 5);
		transform.position = clamped;


		transform.LookAt (new Vector3 (0, 1.5f, 0));
	}
}
