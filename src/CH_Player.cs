using UnityEngine;

/// <summary>
/// The player on "Player". With touch controls it walks to a touched CH_Target.
/// </summary>
public class CH_Player : MonoBehaviour
{
    // Played when a clown kills the player
    public AudioSource deathSound;
    // Walking speed towards a target
    public float fMovementSpeed = 3f;
    // The target being walked to, null when standing
    private CH_Target target;
    private CH_GameManager gm;

    void Start()
    {
        gm = FindObjectOfType<CH_GameManager>();
    }

    public void Die()
    {
        deathSound.Play();
        target = null;
    }

    public void StartMovingToTarget(CH_Target newTarget)
    {
        target = newTarget;
    }

    void Update()
    {
        if (target == null || gm.bIsPlayerFrozen || gm.bIsPlayerDead)
        {
            return;
        }

        // Only horizontal distance counts, and the step keeps the player at its own height.
        Vector3 dirToTarget = target.transform.position - transform.position;
        dirToTarget.y = 0f;
        float step = fMovementSpeed * Time.deltaTime;
        transform.position += Vector3.ClampMagnitude(dirToTarget, step);
        if (dirToTarget.magnitude <= step)
        {
            target = null;
        }
    }
}
