/*
 * Makes the key collectable by clicking or tapping it, or on desktop by pressing Fire1 within a
 * squared distance of 3.5 (about 1.87 units) of the player.
 */
using UnityEngine;

public class CH_Key : MonoBehaviour {

	public AudioSource audioSource;
	public GameObject renderObject;

	CH_GameManager gm;

	// Use this for initialization
	void Start () {
		gm = Object.FindObjectOfType<CH_GameManager>();
	}

	void GetPickedUp()
	{
		// Hiding the render object marks the key as picked, so repeat pickups before the delayed
		// destroy do nothing.
		if (renderObject.activeSelf)
		{
			gm.ReportKeyPick();
			audioSource.Play();
			renderObject.SetActive(false);
			Destroy(gameObject, 1.044f);
		}
	}


	void Update () {
		if(!gm.IsGameMobile() && Input.GetButtonDown("Fire1"))
		{
			if ((gm.player.transform.position - transform.position).sqrMagnitude < 3.5)
			{
				GetPickedUp();
			}
		}
	}

	void OnMouseDown()
	{
		GetPickedUp();
	}
}
