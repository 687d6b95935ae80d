/*
 * Inherits everything from GoDirButton unchanged and only gives it a distinct component type.
 */
using UnityEngine;

public class GoBackButton : GoDirButton {

}
