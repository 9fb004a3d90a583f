using UnityEngine;

public class WheelRotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins 8 degrees about the local X axis each frame, so the speed depends on frame rate.
        this.transform.Rotate(new Vector3(8f,0f,0f));
    }
}
