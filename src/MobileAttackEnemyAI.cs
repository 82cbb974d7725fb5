using UnityEngine;

/// <summary>
/// Attack animations of a mobile enemy; FiringScript shoots on the first one.
/// </summary>
public class MobileAttackEnemyAI : MonoBehaviour {

	public AnimationClip[] AttackAnimations;
}
