/*
 * Holds one track: a list of 2D points, a velocity and a count.
 */
using System.Collections.Generic;
using UnityEngine;

public class SubLine
{
    public List<Vector2> trackList = new List<Vector2>();
    public Vector2 Velocity;
    public int count;

}
