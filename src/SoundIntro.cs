using UnityEngine;

public class SoundIntro : MonoBehaviour
{
    public AudioSource source;
    public AudioClip clip;

    // Start is called before the first frame update
    void Start()
    {
        // The clip is assigned once here, so Reproduce always plays this clip.
        source.clip = clip;
    }

    public void Reproduce()
    {
        source.Play();
    }
}
