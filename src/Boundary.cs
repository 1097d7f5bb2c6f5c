/*
 * Min and max corners of a rectangle; Joystick clamps its graphic between them.
 */
using UnityEngine;

public class Boundary
{
    public Vector2 min = Vector2.zero;
    public Vector2 max = Vector2.zero;
}
