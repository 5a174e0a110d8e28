/*
 * Holds a mutable integer x/y pair built from Unity vectors or ints, printed as "x-y".
 */
using UnityEngine;

public class PositionInt
{
    public int x;
    public int y;

    public PositionInt()
    {

    }
    public PositionInt(Vector2 vector)
    {
        // The cast truncates toward zero, so 2.7 becomes 2 and -1.5 becomes -1.
        x = (int)vector.x;
        y = (int)vector.y;
    }
    public PositionInt(Vector3 vector)
    {
        // z is discarded.
        x = (int)vector.x;
        y = (int)vector.y;
    }
    public PositionInt(int _x, int _y)
    {
        x = _x;
        y = _y;
    }

    /// <summary>
    /// Builds a new (0,0) instance on every access.
    /// </summary>
    public static PositionInt Zero { get { return new PositionInt(); } }

    public override string ToString()
    {
        return x.ToString()+"-"+y.ToString();
    }
}
