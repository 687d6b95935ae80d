/*
 * A snapshot of the kayaker's position and rotation at a run time, with a text form for saving.
 * The text is time^x,y,z^rx,ry,rz, with the rotation stored as Euler angles and rebuilt with
 * Quaternion.Euler. All numbers use the invariant culture, so a decimal comma from the device
 * locale never collides with the comma separator.
 */
using UnityEngine;
using System.Globalization;

public class GhostFrame
{
    public GhostFrame(CharacterController character)
    {
        Time = Timer.RunTime;
        Position = character.transform.position;
        Rotation = character.transform.rotation;
    }

    public GhostFrame(Vector3 position, Quaternion rotation)
    {
        Position = position;
        Rotation = rotation;
        Time = Timer.RunTime;
    }

    public GhostFrame(string frameProperties)
    {
        if (frameProperties.Length == 0)
        {
            // An empty string leaves all three properties at their default values.
            return;
        }
        string[] framePropertyElements = frameProperties.Split('^');
        Time = float.Parse(framePropertyElements[0], CultureInfo.InvariantCulture);
        Position = stringToVector3(framePropertyElements[1]);
        Rotation = Quaternion.Euler(stringToVector3(framePropertyElements[2]));
    }

    public float   Time     { get; private set; }
    public Vector3 Position { get; private set; }
    public Quaternion Rotation { get; private set; }

    public string ToString()
    {
        // For example, time 1.5 at (0,2,0) with no rotation gives 1.5^0,2,0^0,0,0.
        return Time.ToString(CultureInfo.InvariantCulture) + "^" 
             + vectorToString(Position) + "^"
             + vectorToString(Rotation.eulerAngles);
    }

    private string vectorToString(Vector3 v)
    {
        return v.x.ToString(CultureInfo.InvariantCulture) + "," + v.y.ToString(CultureInfo.InvariantCulture) + "," + v.z.ToString(CultureInfo.InvariantCulture); 
    }

    private Vector3 stringToVector3(string value)
    {
        // This expects three comma-separated numbers; fewer makes the index throw.
        string[] stringVector = value.Split(',');
        return new Vector3(float.Parse(stringVector[0], CultureInfo.InvariantCulture),
                           float.Parse(stringVector[1], CultureInfo.InvariantCulture),
                           float.Parse(stringVector[2], CultureInfo.InvariantCulture));
    }
}
