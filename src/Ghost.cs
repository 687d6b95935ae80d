/*
 * A replay figure loaded from a prefab; it copies each GhostFrame's position and rotation onto its
 * transform.
 */
using UnityEngine;

public class Ghost : MonoBehaviour 
{
    public static Ghost instantiate()
    {
        GameObject character = (GameObject)Instantiate(Resources.Load("Prefabs/Kayaker/Ghost"));
        Ghost ghost = character.GetComponent<Ghost>();
        return ghost;
    }
   
    public void applyFrame(GhostFrame frame)
    {
        transform.position = frame.Position;
        transform.rotation = frame.Rotation;
    } 
}
