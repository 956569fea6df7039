using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// The play scene's particle effects: the skill effect of a member slot.
/// </summary>
public class ParticleManager : MonoBehaviour
{
	/// <summary>The member slots whose skill effect played, in order.</summary>
	public List<int> playedSkillEffects = new List<int>();

	public void PlaySkillEffect(int memberPosition)
	{
		playedSkillEffects.Add(memberPosition);
		Log.Info("Skill effect of member " + memberPosition);
	}
}
