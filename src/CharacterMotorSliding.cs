/*
 * Holds serializable sliding settings: an on flag, a speed and two control factors, with defaults
 * 15, 1.0 and 0.4.
 */
using UnityEngine;

[System.Serializable]
public class CharacterMotorSliding {
    public bool enabled = true;
    public float slidingSpeed = 15;
    public float sidewaysControl = 1.0f;
    public float speedControl = 0.4f;
}
