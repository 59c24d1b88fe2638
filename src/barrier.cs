using UnityEngine;

/// <summary>
/// Shrinks the barrier's x and y scale every frame while z stays as it started.
/// </summary>
public class barrier : MonoBehaviour
{
    public GameObject theBarrer;

    private float barX;
    private float barY;
    private float barZ;

    // Start is called before the first frame update
    void Start()
    {
        barX = theBarrer.GetComponent<Transform>().localScale.x;
        barY = theBarrer.GetComponent<Transform>().localScale.y;
        barZ = theBarrer.GetComponent<Transform>().localScale.z;
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame, not per second, so the shrink speed follows the frame rate; at 60
        // frames a second it is about 0.072 units each second, and it stops at zero.
        barX = Mathf.Max(barX - .0012f, 0f);
        barY = Mathf.Max(barY - .0012f, 0f);
        
        theBarrer.GetComponent<Transform>().localScale = new Vector3(barX, barY, barZ);
    }
}
