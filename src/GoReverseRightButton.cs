/*
 * Reverse right control; it derives from GoLeftOrRightButton, and InputController finds it by
 * type.
 */
using UnityEngine;

public class GoReverseRightButton : GoLeftOrRightButton
{

}
