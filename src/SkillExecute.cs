/*
 * Pairs an activated skill with its remaining effect time in seconds.
 */
using UnityEngine;

class SkillExecute
{
  public Skill Skillz;
  public float TimeLeft;

  public SkillExecute(Skill skillz, float timeLeft)
  {
    this.Skillz = skillz;
    this.TimeLeft = timeLeft;
  }
}
