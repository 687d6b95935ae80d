/*
 * A MonoBehaviour with no members, adding no behaviour to its object.
 */
using UnityEngine;

public class SelectKayakPanel : MonoBehaviour
{
}
