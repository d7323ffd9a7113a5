/*
 * Each physics step after a key is picked, reports a successful exit while the player is within
 * one unit of this object.
 */
using UnityEngine;

public class CH_DoorTrigger : MonoBehaviour
{
    private CH_GameManager gm;
    private CH_Player player;

	void Start() {
        gm = FindObjectOfType<CH_GameManager>();
        player = FindObjectOfType<CH_Player>();
	}

    void FixedUpdate()
    {
        if (player == null)
        {
            player = FindObjectOfType<CH_Player>();
        }

        if (gm.bIsKeyPicked)
        {
            float sqrDistFromDoor = (player.transform.position - transform.position).sqrMagnitude;

            // Squared distance against 1 gives a one-unit radius without a square root.
            if (sqrDistFromDoor <= 1)
            {
                FindObjectOfType<CH_GameManager>().ReportSuccessfulExit();
            }
        }
    }
}
