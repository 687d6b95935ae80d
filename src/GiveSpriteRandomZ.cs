using UnityEngine;

public class GiveSpriteRandomZ : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Random sorting order from 1 to 998, since the int max is excluded.
        GetComponent<SpriteRenderer>().sortingOrder = Random.Range(1, 999);
    }
}
