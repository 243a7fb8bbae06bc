using UnityEngine;

/// <summary>
/// No behaviour; it only gives an object a component.
/// </summary>
public class musicCoin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
