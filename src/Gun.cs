using UnityEngine;

/// <summary>
/// A gun's script, switched on by FirstFireHitIssueResolver.
/// </summary>
public class Gun : MonoBehaviour {}
