/*
 * Exposes two separate AudioSource fields, each started by its own method, so other code can play
 * either sound without holding the source.
 */
using UnityEngine;

public class CH_PlayerSoundManager : MonoBehaviour
{
    public AudioSource pistolDrawSound;
    public AudioSource shootSound;

    public void PlayPistolDrawSound()
    {
        pistolDrawSound.Play();
    }

    public void PlayShootSound()
    {
        shootSound.Play();
    }
}
