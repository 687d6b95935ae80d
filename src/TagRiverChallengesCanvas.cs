/*
 * A marker component that the challenge panels find so they can parent themselves onto this
 * canvas.
 */
using UnityEngine;

public class TagRiverChallengesCanvas : MonoBehaviour 
{

}
