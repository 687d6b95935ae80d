/*
 * Component whose Start does nothing, so it adds no behaviour.
 */
using UnityEngine;

public class FriendRaceChallenge : MonoBehaviour
{
    void Start()
    {
       
    }
}
