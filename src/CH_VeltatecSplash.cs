/*
 * Fades a white-tinted sprite in over about one second, holds it for two seconds, fades it out,
 * then loads the LanguageAndInput scene; any key press after the fade-in ends skips straight to
 * that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CH_VeltatecSplash : MonoBehaviour
{
    enum State
    {
        FADING_IN = 0,
        STAYING,
        FADING_OUT,
    }
    State state;
    public SpriteRenderer sr;
    float alpha = 0f;

    Color ColorFromAlpha()
    {
        return new Color(1f, 1f, 1f, alpha);
    }

    void Awake()
    {
        sr.color = ColorFromAlpha();
        // Resets time scale so deltaTime drives the fade even if an earlier scene left the game
        // paused.
        Time.timeScale = 1f;
    }

    void StartGame()
    {
        SceneManager.LoadScene("LanguageAndInput");
    }
    
    void FadeOut()
    {
        state = State.FADING_OUT;
    }

    // Update is called once per frame
    void Update() {
        if (state == State.FADING_IN)
        {
            alpha += Time.deltaTime;

            if (alpha >= 1f)
            {
                state = State.STAYING;
				Invoke ("FadeOut", 2f);
            }
        }
		else 
		{
			if (Input.anyKeyDown)
			{
				StartGame ();
			}
		}

        if (state == State.FADING_OUT)
        {
            alpha -= Time.deltaTime;

            if (alpha <= 0f)
            {
                StartGame();
            }
        }

        sr.color = ColorFromAlpha();
	}
}
