using UnityEngine;

/// <summary>
/// A clown attacks only when it is not innocent, alive, unseen, within 10 units and has a clear
/// line to the player.
/// </summary>
public class CH_Clown : MonoBehaviour
{
    // Enums
    // Animation the clown is playing
    public enum State
    {
        SITTING_IDLE = 0,
        STANDING_IDLE,
        WALKING,
        ATTACKING,
        DEAD_STANDING,
        DEAD_SITTING,
    };

    // If the clown is seen by player or not
    public bool bIsVisible;
    // Animation
    public Animation animation;
    // Animation clips
    public AnimationClip sittingIdle;
    public AnimationClip standingidle;
    public AnimationClip walking;
    public AnimationClip attack;
    public AnimationClip deathStanding;
    public AnimationClip deathSitting;
    // Audio source that plays clown sounds
    public AudioSource audioSource;
    // References
    // The player
    private CH_Player player;
    // Game Manager class
    private CH_GameManager gm;
    // If clown sees a player visible to him he stalks
    public bool bIsStalkingPlayer;
    // If clown came for the player and will kill him
    public bool bIsInnocent = true;
    // Clown can see player within this distance
    float fMaxDistanceToStartWalking = 10f;
    // Clown is close enough to kill
    float fMinDistanceToStartAttack = 1f;
    // public, because game manager needs this
    public State state;
    // Movement speed.
    public float fMovementSpeed = 3f;

    // Interface functions
    // Stop all action immadiately
    public void Stop()
    {
        fMovementSpeed = 0f;
        // Leaving ATTACKING makes IsAnyClownAttacking ignore this clown. A walking clown stays
        // WALKING but with zero speed.
        if (state == State.ATTACKING)
        {
            state = State.DEAD_SITTING;
        }
    }

    // Engine functions
    void Start()
    {
        player = FindObjectOfType<CH_Player>();
        gm = FindObjectOfType<CH_GameManager>();
        animation.Stop();
        // Only the two idle states pick a clip. Any other starting state plays whatever clip the
        // Animation already holds.
        if (state == State.SITTING_IDLE)
        {
            animation.clip = sittingIdle;
        }
        if (state == State.STANDING_IDLE)
        {
            animation.clip = standingidle;
        }
        animation.Play();
    }

    // Internal functions
    // Checks if clown is neither innocent, dead nor visible.
    // If those are ok:
    // If clown can reach player without the effect of another clown,
    // he will start walking and will attack when he enters attack range.
    public bool AttemptToStartMovingToPlayer()
    {
        // The checks run in this order, so an innocent clown is rejected before anything else.
        if (bIsInnocent)
        {
            print(name + " is innocent, he can't attack.");
            return false;
        }

        if (player == null)
        {
            player = FindObjectOfType<CH_Player>();
        }

        if (state == State.DEAD_SITTING || state == State.DEAD_STANDING)
        {
            print(name + " is dead, he can't attack");
            return false;
        }

        // A clown starts approaching only while the player is not looking at it.
        if (bIsVisible)
        {
            print(name + " is visible. Can't attack now.");
            return false;
        }

        Vector3 dirToPlayer = player.transform.position - transform.position;
        float distToPlayer = dirToPlayer.magnitude;
        // Distance is measured in 3D from the clown's pivot and must be under 10 units.
        if (distToPlayer >= fMaxDistanceToStartWalking)
        {
            print(name + " is too far away to attack " + distToPlayer);
            return false;
        }

        // The ray starts inside the clown, so its own colliders and the player's are skipped by
        // root name. Any other object on the line blocks the attack, which relies on root names
        // matching name and player.name.
        RaycastHit[] hits = Physics.RaycastAll(transform.position, dirToPlayer, distToPlayer);
        foreach (RaycastHit hit in hits)
        {
            string hitRootName = hit.collider.transform.root.name;
            if (hitRootName != name && hitRootName != player.name)
            {
                print("There is " + hit.collider.transform.name + " between player and " + name);
                return false;
            }
        }

        StartMovingToPlayer();

        return true;
    }

    void StartMovingToPlayer()
    {
        print(name + " will start attacking player");
        state = State.WALKING;
        audioSource.Play();
        animation.Stop();
        animation.clip = walking;
        animation.Play();
        CH_Music music = FindObjectOfType<CH_Music>();
        if (music != null)
        {
            music.Fasten();
        }
    }

    void StartAttack()
    {
        gm.FreezePlayer();

        state = State.ATTACKING;
        animation.Stop();
        animation.clip = attack;
        animation.Play();
        // Die cancels this call, so shooting the clown within the second saves the player.
        Invoke("KillPlayer", 1f);
    }

    void Update()
    {
        // Turn the clown to the player if stalking
        if (bIsStalkingPlayer && !bIsVisible)
        {
            if (player == null)
            {
                player = FindObjectOfType<CH_Player>();
            }
            // Height is flattened so the clown only turns about the vertical axis.
            Vector3 playerPosXZ = player.transform.position;
            playerPosXZ.y = transform.position.y;
            transform.LookAt(playerPosXZ);
        }
        if (state == State.WALKING)
        {
            // Turn towards player
            Vector3 playerPosXZ = player.transform.position;
            playerPosXZ.y = transform.position.y;
            transform.LookAt(playerPosXZ);

            // Movement
            Vector3 dirToPlayer = player.transform.position - transform.position;
            // Only horizontal distance counts, and the step keeps the clown at its own height.
            dirToPlayer.y = 0f;
            if (dirToPlayer.magnitude <= fMinDistanceToStartAttack)
            {
                // StartAttack moves the state away from WALKING, so it runs only once.
                StartAttack();
            }
            else
            {
                // The step is capped at fMovementSpeed * deltaTime, for example 3 * 0.02 = 0.06
                // units per frame, and never overshoots the player.
                dirToPlayer = Vector3.ClampMagnitude(dirToPlayer, fMovementSpeed * Time.deltaTime);
                transform.position += dirToPlayer;
            }
        }
    }

    public void Die()
    {
        gm.UnfreezePlayer();
        CH_Music music = FindObjectOfType<CH_Music>();
        if (music != null)
        {
            music.GetCalm();
        }
        // Play dying sound
        if (bIsInnocent)
        {
            audioSource.Play();
            // UnfreezePlayer above re-enables the targets. This call runs after it and hides them
            // again, so keep this order.
            gm.ReportInnocentClownDeath();
        }

        CancelInvoke("KillPlayer");
        // A clown already in a dead state keeps its death animation.
        if (state == State.WALKING ||
            state == State.ATTACKING ||
            state == State.STANDING_IDLE)
        {
            state = State.DEAD_STANDING;
            animation.Stop();
            animation.clip = deathStanding;
            animation.Play();
        }
        else if (state == State.SITTING_IDLE)
        {
            state = State.DEAD_SITTING;
            animation.Stop();
            animation.clip = deathSitting;
            animation.Play();
        }
    }

    void KillPlayer()
    {
        gm.KillPlayer();
    }

    void OnTriggerExit(Collider other)
    {
    }

    public void SetVisibility(bool _bNewVisibility)
    {
        bIsVisible = _bNewVisibility;
    }
}
