using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialTest : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
    }
	
    // Update is called once per frame
    void Update ()
    {
		
    }
}
