using UnityEngine;

/// <summary>
/// The jet mode's store: the same as the store.
/// </summary>
public class JetStoreController : StoreController {}
