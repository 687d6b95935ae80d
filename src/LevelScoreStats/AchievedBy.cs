/*
 * A component whose Start does nothing, so it adds no behaviour to its object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelScoreStats
{
    public class AchievedBy : MonoBehaviour {

	    void Start () {            
	    }
    }
}
