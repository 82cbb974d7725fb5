using UnityEngine;

/// <summary>
/// The player's jet controls, switched off by FuelDecreaser when the fuel runs out.
/// </summary>
public class JetController : MonoBehaviour {}
