/*
 * Holds the inspector settings for sliding on steep slopes, with tooltips and 0–1 ranges for the
 * two control factors.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity save these fields and show them nested when a component holds an
/// instance.
/// </summary>
[System.Serializable]
public class CharacterMotorSliding
{
    [TooltipAttribute("Does the character slide on too steep surfaces?")]
    public bool enabled = true;
    [TooltipAttribute("How fast does the character slide on steep surfaces?")]
    public float slidingSpeed = 15;
    [TooltipAttribute("How much can the player control the sliding direction? If the value is 0.5 the player can slide sideways with half the speed of the downwards sliding speed.")]
    [RangeAttribute(0f, 1f)]
    public float sidewaysControl = 1.0f;
    [TooltipAttribute("How much can the player influence the sliding speed? If the value is 0.5 the player can speed the sliding up to 150% or slow it down to 50%.")]
    [RangeAttribute(0f, 1f)]
    public float speedControl = 0.4f;
}
