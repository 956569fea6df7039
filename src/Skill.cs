/*
 * Holds one skill's definition: the member who fires it, its trigger, condition and effect
 * contents, its effect duration and its priority. SkillManager toggles the Enable flag so each
 * trigger match fires at most once.
 */
using UnityEngine;
public class Skill
{
  public int ExecuteMemberID;//発動メンバー
	public SkillContent Trigger;
	public SkillContent Condition;
	public SkillContent Detail;
  public float EffectTime;//効果時間
  public float Priority;//同系統スキル間において優先が高いものを発動（値が大きい方が優先。0=最低優先）

  public bool Enable;//一度行ったらFalseにして発動させない

  public Skill(int executeMemberID, SkillContent trigger, SkillContent condition, SkillContent detail, float effectTime, float priority)
  {
    this.ExecuteMemberID = executeMemberID;
    this.Trigger = trigger;
    this.Condition = condition;
    this.Detail = detail;
    this.EffectTime = effectTime;
    this.Priority = priority;
    // New skills start enabled, so their first trigger match can fire.
    this.Enable = true;
  }
}
