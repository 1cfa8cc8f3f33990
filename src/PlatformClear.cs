using UnityEngine;

/// <summary>
/// Has no behavior of its own; Platform recognizes it by the "platformClear" tag.
/// </summary>
public class PlatformClear : MonoBehaviour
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
