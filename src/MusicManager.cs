/*
 * Keeps one music object alive across scenes. The first instance persists and becomes Instance,
 * and later copies destroy themselves in Awake. The AudioSource can be turned on and off, or moved
 * to the next song in turn.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public AudioClip[] songs;
    public int currentSong;
    private static MusicManager instance = null;
    public static MusicManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance)
        {
            // A copy is removed at once, so only the kept instance goes on.
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }


    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {

    }

    void OnDestroy()
    {

        // Only the kept instance clears the static, so destroying a copy leaves Instance set.
        if (this == instance)
        {

            instance = null;
        }
    }

    public void pauseMusic()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
    }
    public void resumeMusic()
    {
        gameObject.GetComponent<AudioSource>().enabled = true;
    }

    public void changeMusic()
    {
        GetComponent<AudioSource>().Stop();
        // The song index wraps; with 3 songs, index 2 goes back to 0.
        if (currentSong < songs.Length - 1)
        {
            currentSong += 1;
        }
        else
        {
            currentSong = 0;
        }
        GetComponent<AudioSource>().clip = songs[currentSong];
        GetComponent<AudioSource>().Play();
    }
}
