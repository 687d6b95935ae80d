using UnityEngine;

/// <summary>
/// A GoDirButton subtype with no added members; InputController's reverse-control helpers search
/// for it by type.
/// </summary>
public class GoReverseLeftOrRightButton : GoDirButton
{
}
