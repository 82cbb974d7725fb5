using UnityEngine;

/// <summary>
/// The ImpFunctions object's script in jet mode.
/// </summary>
public class ImpFunctions : MonoBehaviour {}
