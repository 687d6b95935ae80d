/*
 * Converts between bool and the integers 0 and 1 in both directions.
 */
using UnityEngine;

public class BoolIntConverter
{
    public static bool intToBool(int input)
    {
        switch (input)
        {
            case 0:
                return false;
            case 1:
                return true;
        }
        // Any integer other than 0 or 1, such as 2 or -1, reaches this throw.
        throw new UnityException("Unable to convert value to bool. Value: " + input);
    }

    public static int boolToInt(bool input)
    {
        return input ? 1 : 0;
    }
}
