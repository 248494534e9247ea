/*
 * Delegate types for events with no arguments or one Vector2.
 */
using UnityEngine;

public delegate void EmptyHandler();
public delegate void Vector2Handler(Vector2 vector);
