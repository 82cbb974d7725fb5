// Stand-in for the MotionBlur camera image effect (Standard Assets): nothing is rendered here, only enabled matters.
using UnityEngine;

public class MotionBlur : Behaviour {}
