using UnityStandardAssets.ImageEffects;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class CH_GameManager : MonoBehaviour
{
    public static string PlayerPrefsMobileControls = "MobileControls";

    private CH_Camera cam;
    [HideInInspector]
    public CH_Player player;
    private CH_PlayerSoundManager playerSoundManager;
    public CH_OptionsMenu optionsMenu;
    public MouseLook mouseLook;
    public BloomOptimized bloom1;
    public BloomOptimized bloom2;
    public NoiseAndScratches noise1;
    public NoiseAndScratches noise2;
    public ContrastStretch contrast1;
    public ContrastStretch contrast2;
    public ScreenSpaceAmbientObscurance ssObscurance1;
    public ScreenSpaceAmbientObscurance ssObscurance2;
    public ScreenSpaceAmbientOcclusion ssOcclusion1;
    public ScreenSpaceAmbientOcclusion ssOcclusion2;
    private CH_PauseMenu pauseMenu;


    // Counter for screenshot file names
    static int screenshotID = 0;
    // Clowns that are in game
    public CH_Clown[] clowns;
    // 3D head object for mobile
    public GameObject protagonistMobile;
    // 3D head object for PC
    public GameObject protagonistPC;
    // If the code allows pressing Escape button to pause game
    [HideInInspector]
    public bool bIsGamePaused;
    // If the code allows picking a key
    [HideInInspector]
    public bool bIsKeyPicked;
    // If the game is completed
    public bool bIsGameCompleted;
    // If protagonist is aiming
    [HideInInspector]
    public bool bIsPistolDrawn;
    // If the game is over
    public bool bIsGameOver;
    // If the player died
    public bool bIsPlayerDead;
    // If the player is frozen
    [HideInInspector]
    public bool bIsPlayerFrozen;
    // Preference variable. True = device has touch controls.
    bool bIsPlayerPrefsMobile;
    // If no clicking to target is allowed
    [HideInInspector]
    public bool bIsShootAvailable = true;
    // Textur to be used on mobile game over or victory screen
    public Texture2D texEmpty;
    // Array of keys
    public CH_Key[] keys;
    private CH_Target[] targets;
    public bool bIsConnectedToInternet;

    // Constants
    public bool IsGameMobile()
    {
        // The control scheme chosen on the input page, read in Awake.
        return bIsPlayerPrefsMobile;
    }

    // Self explanatory
    public bool IsAnyClownAttacking()
    {
        for(int i = 0; i < clowns.Length; i++)
        {
            // WALKING counts too, so a clown that is still approaching is treated as attacking.
            if (clowns[i].state == CH_Clown.State.ATTACKING ||
                clowns[i].state == CH_Clown.State.WALKING)
            {
                return true;
            }
        }
        return false;
    }

    // A clown can be an attacking clown, or innocent clown. Only one clown is attacking at a time.
    public bool IsEveryClownInnocent()
    {
        for (int i = 0; i < clowns.Length; i++)
        {
            if (!clowns[i].bIsInnocent)
            {
                return false;
            }
        }

        return true;
    }

    // Decide whether a clown is attacking or innocent
    private void RandomizeClownInnocence()
    {
        for(int i = 0; i < clowns.Length; i++)
        {
            // Integer Random.Range excludes the upper bound, so each clown is innocent with a 50%
            // chance, independently. All clowns being innocent is possible.
            clowns[i].bIsInnocent = Random.Range(0, 2) == 0;
        }
    }

    // Every 2 seconds, choose a clown randomly. If he is attacker, tell the clown to
    // start attack the player. Clown will cancel his attack if something else's block the way.
    // Maximum number of clowns attacking is 1
    // Every 50% of the time, clowns will not do anything
    private void DecideIfClownsWillAttackPlayer()
    {
        // An empty clowns array also lands here, so the index pick below never runs on zero
        // length. When this is true, the repeating call stops for good.
        if (IsEveryClownInnocent())
        {
            CancelInvoke("DecideIfClownsWillAttackPlayer");
            return;
        }

        if (Random.Range(0, 100) < 50)
        {
            return;
        }

        int chosenClown = Random.Range(0, clowns.Length);
        // Only idle clowns are asked. Walking, attacking and dead ones are skipped.
        if (clowns[chosenClown].state == CH_Clown.State.SITTING_IDLE ||
            clowns[chosenClown].state == CH_Clown.State.STANDING_IDLE)
        {
            clowns[chosenClown].AttemptToStartMovingToPlayer();
        }
    }

    // Self explanatory
    public void KillPlayer()
    {
        bIsPlayerDead = true;
        player.Die();
    }

    // When an innocent clown dies, the game is over.
    public void ReportInnocentClownDeath()
    {
        bIsGameOver = true;
        if (IsGameMobile())
        {
            protagonistMobile.SetActive(true);
            foreach (CH_Target target in targets)
            {
                target.gameObject.SetActive(false);
            }
        }
        else
        {
            protagonistPC.SetActive(true);
        }
    }

    // Player do not have control of the character.
    // This is used in win, lose screens as well as lose battle screen
    public void FreezePlayer()
    {
        bIsPlayerFrozen = true;

        if (IsGameMobile())
        {
            foreach (CH_Target target in targets)
            {
                target.gameObject.SetActive(false);
            }
        }
    }

    public void UnfreezePlayer()
    {
        bIsPlayerFrozen = false;

        if (IsGameMobile())
        {
            foreach (CH_Target target in targets)
            {
                target.gameObject.SetActive(true);
            }
        }
    }

    // Protagonist will aim at the clowns until DrawPistol() is called again (escape, RMB)
    public void DrawPistol()
    {
        bIsPistolDrawn = true;
        if (playerSoundManager == null)
        {
            playerSoundManager = FindObjectOfType<CH_PlayerSoundManager>();
        }
        playerSoundManager.PlayPistolDrawSound();
        FreezePlayer();
    }

    // Protagonist will be able to move again
    public void UndrawPistol()
    {
        bIsPistolDrawn = false;
        UnfreezePlayer();
    }

    // Shoot in direction player is facing. If innocent clown is killed, game is lost
    public void Shoot()
    {
        bIsShootAvailable = false;
        if (playerSoundManager == null)
        {
            playerSoundManager = FindObjectOfType<CH_PlayerSoundManager>();
        }
        playerSoundManager.PlayShootSound();

        // Bang! Bam! A-ha-ha. Bang!
        // Ray normalises its direction, so the 100 only sets the facing. The ray starts at the
        // player's position.
        Ray bullet = new Ray(player.transform.position, player.transform.TransformDirection(0f, 0f, 100f));
        // RaycastAll returns every collider within 10000 units in no fixed order; sorted nearest
        // first, the bullet passes the player's own collider and stops at the first other one.
        RaycastHit[] shotObjects =
            Physics.RaycastAll(
                bullet, 
                10000f);
        System.Array.Sort(shotObjects, (a, b) => a.distance.CompareTo(b.distance));

        print("Things those are shot:");
        foreach (RaycastHit shotObject in shotObjects)
        {
            string shotRootName = shotObject.collider.transform.root.name;
            if (shotRootName == player.name)
            {
                continue;
            }
            // Clowns are matched by their root object's name, not by component.
            int shotClownID = GetClownIdFromName(shotRootName);
            print(shotObject.collider.transform + " " + shotRootName);

            if (shotClownID >= 0)
            {
                print("I hit " + shotObject.collider.name);
                clowns[shotClownID].Die();
            }
            break;
        }
        print("End of list");

        // Invoke runs on scaled time, so the 0.2 s cooldown does not elapse while paused.
        Invoke("MakeShootAvailable", 0.2f);
    }

    void MakeShootAvailable()
    {
        bIsShootAvailable = true;
    }

    public void ReportSuccessfulExit()
    {
        bIsGameCompleted = true;
        // Clowns keep their state except ATTACKING; see Stop.
        foreach (CH_Clown clown in clowns)
        {
            clown.Stop();
            if (CH_Music.instance != null)
            {
                CH_Music.instance.Reset();
            }
        }
    }

    public void ReportKeyPick()
    {
        bIsKeyPicked = true;
    }

    public void PauseGame()
    {
        pauseMenu.enabled = true;
        // A timeScale of 0 also halts the Invoke-driven attack roll, a clown's KillPlayer delay
        // and all deltaTime-based movement.
        Time.timeScale = 0f;
        bIsGamePaused = true;
    }

    public void UnpauseGame()
    {
        pauseMenu.enabled = false;
        optionsMenu.enabled = false;
        Time.timeScale = 1f;
        bIsGamePaused = false;
        Cursor.visible = false;
        if (!IsGameMobile())
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
    }

    public int GetClownIdFromName(string objectName)
    {
        if (objectName.Contains("Clown"))
        {
            // The clowns array must be ordered so that index 0 holds the clown whose name contains
            // 1. Digits are tested from 1 upward, so Clown12 maps to 0, while Clown4 or a name
            // without a digit gives -1.
            if (objectName.Contains("1"))
            {
                return 0;
            }
            if (objectName.Contains("2"))
            {
                return 1;
            }
            if (objectName.Contains("3"))
            {
                return 2;
            }
        }

        return -1;
    }

    public void SetClownVisibility(int id, bool bIsSeen)
    {
        // id must be a valid index into clowns. No range check is done here.
        clowns[id].SetVisibility(bIsSeen);
    }

    public static void TakeScreenshot()
    {
        // For example, 1920x1080 with ID 0 gives Screenshot 1920x1080_0.png, captured at twice the
        // resolution. The static counter keeps counting across scene reloads.
        string screenshotName = "Screenshot " + Screen.width.ToString() + "x" + Screen.height.ToString() + "_" + screenshotID.ToString() + ".png";
        Application.CaptureScreenshot(screenshotName, 2);
        print(screenshotName);
        ++screenshotID;
    }

    // Destroy all keys but one prior to game.
    void DestroyAllKeysButOne()
    {
        // The upper bound is excluded, so keptKey is a valid index. With no keys, nothing is destroyed.
        int keptKey = Random.Range(0, keys.Length);

        for (int i = 0; i < keys.Length; i++)
        {
            if (i != keptKey)
            {
                Destroy(keys[i].gameObject);
            }
        }
    }

    // Engine functions
    void Awake()
    {
        // Unset means touch controls.
        bIsPlayerPrefsMobile = PlayerPrefs.GetInt(PlayerPrefsMobileControls, 1) == 1;
    }

    // Use this for initialization
    void Start()
    {
        if (!IsGameMobile())
        {
            Cursor.lockState = CursorLockMode.Locked;
        }

        player = FindObjectOfType<CH_Player>();
        cam = FindObjectOfType<CH_Camera>();

        pauseMenu = FindObjectOfType<CH_PauseMenu>();
        // Unity skips Start on a disabled component, so the options menu is initialised here
        // before being disabled.
        pauseMenu.enabled = false;
        optionsMenu = FindObjectOfType<CH_OptionsMenu>();
        optionsMenu.Start();
        optionsMenu.enabled = false;

        // Runs before the attack loop is scheduled, so innocence is fixed before any clown is
        // chosen.
        DestroyAllKeysButOne();
        RandomizeClownInnocence();

        // FindObjectsOfType finds only active objects. This same set is toggled later by
        // FreezePlayer, UnfreezePlayer and ReportInnocentClownDeath.
        targets = FindObjectsOfType<CH_Target>();
        if (!IsGameMobile())
        {
            foreach (CH_Target target in targets)
            {
                Destroy(target.gameObject);
            }
        }

        playerSoundManager = FindObjectOfType<CH_PlayerSoundManager>();
        // The first roll comes after 5 seconds, then one every 2 seconds on scaled time.
        InvokeRepeating("DecideIfClownsWillAttackPlayer", 5f, 2f);

        StartCoroutine(CheckInternetConnection());
    }

    public void ReportTargetTouch(CH_Target target)
    {
        // Undrawing also unfreezes the player and shows the targets again before the move starts.
        UndrawPistol();
        player.StartMovingToTarget(target);
    }

    void Update()
    {
        if (player == null)
        {
            player = FindObjectOfType<CH_Player>();
        }

        // Toggle pause on Escape button
        if (A_InputManagerBase.IsEscapeButtonPressed() && !bIsPlayerDead && !bIsGameCompleted && !bIsGameOver)
        {
            if (bIsGamePaused)
            {
                UnpauseGame();
            }
            else
            {
                PauseGame();
            }
        }

        if (bIsGameCompleted)
        {
            // When this is true, the IHS_Ad scene loads straight away without waiting for a click.
            if (CH_IHS_Ad.WillWeBotherPlayer(this))
            {
                SceneManager.LoadScene("IHS_Ad");
                return;
            }

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
            {
                // Reloading the active scene restarts the level with a newly chosen key and newly
                // randomised clowns.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
            return;
        }

        // Return to menu if death or game over
        if (bIsPlayerDead || bIsGameOver)
        {
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
            {
                // Music objects are destroyed only on this path. The completion path above leaves
                // them.
                CH_Music[] bgMusics = FindObjectsOfType<CH_Music>();

                foreach (CH_Music bgMusic in bgMusics)
                {
                    Destroy(bgMusic.gameObject);
                }

                if (CH_IHS_Ad.WillWeBotherPlayer(this))
                {
                    SceneManager.LoadScene("IHS_Ad");
                    return;
                }
                SceneManager.LoadScene("Menu");
            }
            return;
        }

        // Keyboard and mouse controls if PC
        if (!IsGameMobile())
        {
            // RMB - current pistol state encountered
            if (Input.GetButtonDown("Fire2") && !bIsGamePaused)
            {
                if (bIsPistolDrawn)
                {
                    UndrawPistol();
                }
                else
                {
                    DrawPistol();
                }
            }

            // LMB - if any pistol is drawn at battle, kill the clowns at the cursor
            if (Input.GetButtonDown("Fire1") && !bIsGamePaused && bIsPistolDrawn && bIsShootAvailable)
            {
                Shoot();
            }
        }
    }

    // Check the internet connection
    IEnumerator CheckInternetConnection()
    {
        // bIsConnectedToInternet stays false until this request returns without error.
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            bIsConnectedToInternet = false;
            print("Device is NOT connected to internet.");
        }
        else
        {
            bIsConnectedToInternet = true;
            print("Device is connected to internet.");
        }
        www.Dispose();
    }
}
