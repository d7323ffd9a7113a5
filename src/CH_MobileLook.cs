using UnityEngine;

public class CH_MobileLook : MonoBehaviour {

	CH_GameManager gm;
	Vector3 vPrevPos;
	public bool bIsSliding = false;
	float yRotation, xRotation;

	float PixelToDegree(float pixel)
	{
		// A drag across the full screen width turns 360°. For example, on a 1920-wide screen, 480
		// px gives 90°.
		return pixel * 360 / Screen.width;
	}

	// Use this for initialization
	void Start () {
		gm = Object.FindObjectOfType<CH_GameManager>();
		// Only active with mobile controls.
		if(!gm.IsGameMobile()){this.enabled = false;}
		vPrevPos = Input.mousePosition;
		// xRotation holds yaw and yRotation holds pitch, the reverse of the Euler axes. yRotation is
		// the negated pitch in -180..180, as Update writes -yRotation.
		xRotation = transform.localEulerAngles.y;
		yRotation = transform.localEulerAngles.x > 180f ? 360f - transform.localEulerAngles.x : -transform.localEulerAngles.x;
	}

	// Update is called once per frame
	void Update () {
		if (gm.bIsGamePaused || gm.bIsPlayerDead)
			return;
		if (!bIsSliding)
		{
			if (Input.GetMouseButtonDown(0))
			{
				bIsSliding = true;
				vPrevPos = Input.mousePosition;
			}
		}
		else
		{
			if (Input.GetMouseButtonUp(0))
			{
				bIsSliding = false;
				// Resetting here keeps the next drag from jumping by the gap between touches.
				vPrevPos = Input.mousePosition;
				return;
			}
			if (Input.GetMouseButton(0))
			{
				float xMovement = Input.mousePosition.x - vPrevPos.x;
				float yMovement = Input.mousePosition.y - vPrevPos.y;
				float xDegree = PixelToDegree(xMovement);
				float yDegree = PixelToDegree(yMovement);
				xRotation += xDegree;
				yRotation += yDegree;
				yRotation = Mathf.Clamp(yRotation, -50, 50);
				// Pitch is negated because upward drag must tilt up, and Unity's positive x
				// rotation tilts down.
				transform.localEulerAngles = new Vector3(-yRotation, xRotation, 0);
				vPrevPos = Input.mousePosition;
			}
		}
	}
}
