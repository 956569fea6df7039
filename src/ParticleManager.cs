using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// The play scene's particle effects: the skill effect of a member slot.
/// </summary>
public class ParticleManager : MonoBehaviour
{
	public void PlaySkillEffect(int memberPosition)
	{
		Log.Info("Skill effect of member " + memberPosition);
	}
}
