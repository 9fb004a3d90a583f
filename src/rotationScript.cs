using UnityEngine;

public class rotationScript : MonoBehaviour
{
    public float val;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates by val degrees every frame, so the spin speed depends on frame rate.
        this.transform.Rotate(new Vector3(0f,val,0f));
    }
}
