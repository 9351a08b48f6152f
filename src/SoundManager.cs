/*
 * Each public method plays one clip field as a one-shot through the AudioSource on this same
 * object, which it looks up on every call, so that source must be added before any method runs.
 * The clips come from outside; the example gives each field a placeholder named after the field,
 * so a call logs that field's name.
 */
using UnityEngine;

/// <summary>
/// Plays each of the game's sounds once on this object's AudioSource, from the clips that the scene
/// wires.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioClip buttonSound, levelSlectionSound, JUiceDropSound, JUICERSound, fireSound, SODA_coilliderSound, chamcha_COlSound, EggCrack_EATSound, DonutsSound;

    public void button()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
    }
    public void levelSlection()
    {
        GetComponent<AudioSource>().PlayOneShot(levelSlectionSound);
    }
    public void JUiceDrop()
    {
        GetComponent<AudioSource>().PlayOneShot(JUiceDropSound);
    }
    public void JUICER_sound()
    {
        GetComponent<AudioSource>().PlayOneShot(JUICERSound);
    }
    public void fire()
    {
        GetComponent<AudioSource>().PlayOneShot(fireSound);
    }
    public void SODA_coillider()
    {
        GetComponent<AudioSource>().PlayOneShot(SODA_coilliderSound);
    }
    public void chamcha_COl()
    {
        GetComponent<AudioSource>().PlayOneShot(chamcha_COlSound);
    }
    public void EggCrack_EAT()
    {
        GetComponent<AudioSource>().PlayOneShot(EggCrack_EATSound);
    }
    public void Donuts()
    {
        GetComponent<AudioSource>().PlayOneShot(DonutsSound);
    }
}
