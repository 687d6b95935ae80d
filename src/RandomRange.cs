/*
 * Declares an empty class named RandomRange with no members.
 */
using UnityEngine;

public class RandomRange
{

}
