using UnityEngine;

public class SoundController : MonoBehaviour
{
    public GameObject camera;
    public AudioClip enemySound;
    private bool playing;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(ActivationScript.isActivated && !playing){
            // Set before playing so the clip is assigned and started only once, not restarted on
            // each frame.
            playing = true;
            // Replaces whatever clip the camera's AudioSource held with the enemy music.
            camera.GetComponent<AudioSource>().clip = enemySound;
            camera.GetComponent<AudioSource>().Play();
        }
    }
}
