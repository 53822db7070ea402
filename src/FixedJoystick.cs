/*
 * Adds nothing to Joystick, so all behaviour comes from the base.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{
    
}
