/*
 * Runs skills during play. Each frame while music plays, every registered skill's trigger is
 * checked against a counter: floored playback time, a note count, the combo or the elegant count.
 * When the counter reaches a nonzero multiple, the skill's probability condition is rolled, and on
 * success the effect is written into shared StageData fields. Active effects are kept in a list
 * with a countdown. When one expires or is displaced by a higher-priority or conflicting effect,
 * its StageData field is cleared and the entry is removed. Start must run before AddSkill, because
 * Start creates the lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SkillManager : MonoBehaviour
{
  /// <summary>
  /// Holds every skill registered through AddSkill. Skills are never removed from it, only toggled
  /// through Enable.
  /// </summary>
  private List<Skill> skillList;
  /// <summary>
  /// Holds the effects currently active, each with its remaining time. ExecuteSkill adds entries
  /// and ResetSkillEfficacy removes them.
  /// </summary>
  private List<SkillExecute> skillExecuteList;
  private MusicManager musicManager;
  private ParticleManager particleManager;

  /// <summary>
  /// Throws if called before Start, because skillList is null until then.
  /// </summary>
  public void AddSkill(Skill skill)
  {
    this.skillList.Add(skill);
  }

	// Use this for initialization
	void Start()
	{
    this.musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
    this.particleManager = GameObject.Find("ParticleManager").GetComponent<ParticleManager>();

    this.skillList = new List<Skill>();
    this.skillExecuteList = new List<SkillExecute>();
	}

	// Update is called once per frame
	void Update()
	{
    // Nothing is checked and no effect timer counts down while music is stopped, so active effects
    // pause along with playback.
    if (this.musicManager.IsPlaying() == true)
    {
      this.skillList.ForEach(skill =>
        {
          if (skill.Trigger.Value == (int)Skill_Trigger.Bar)//小節単位
          {
            // Uses the floored ReproductionTime. For example, with Parameter 4, a time of 4.3
            // floors to 4 and 4 % 4 is 0, so the skill fires once and Enable goes false. At 5.0
            // the remainder is 1, which rearms it for 8.
            int currentBar = Mathf.FloorToInt(this.musicManager.ReproductionTime);
            // The nonzero check stops a fire at the very start, where 0 modulo any value is 0.
            if (currentBar % skill.Trigger.Parameter == 0 && currentBar!=0)
            {
              if (skill.Enable == true)
              {
                this.CheckCondition(skill);
                skill.Enable = false;
              }
            }
            else
            {
              // Rearming happens on any frame where the counter is off a multiple, so a counter
              // that stays on a multiple across many frames still fires once.
              if(skill.Enable == false)
                skill.Enable = true;
            }
          }
          else if (skill.Trigger.Value == (int)Skill_Trigger.Notes)//ノーツ単位
          {
            // The count is read from StageData once per frame. If it jumps from 3 to 5 with
            // Parameter 4, the multiple 4 is never seen and that trigger is skipped. A Parameter
            // below 1 truncates to 0, and the modulo then throws DivideByZeroException.
            if ((StageData.TotalNoteCount % (int)skill.Trigger.Parameter)==0 && StageData.TotalNoteCount!=0)
            {
              if (skill.Enable == true)
              {
                this.CheckCondition(skill);
                skill.Enable = false;
              }
            }
            else
            {
              if (skill.Enable == false)
                skill.Enable = true;
            }
          }
          else if (skill.Trigger.Value == (int)Skill_Trigger.Tap)//タップノーツ単位
          {
            if ((StageData.TapNoteCount % (int)skill.Trigger.Parameter) == 0 && StageData.TapNoteCount != 0)
            {
              if (skill.Enable == true)
              {
                this.CheckCondition(skill);
                skill.Enable = false;
              }
            }
            else
            {
              if (skill.Enable == false)
                skill.Enable = true;
            }
          }
          // The Swipe, Put and Suspend checks follow the same fire-once-then-rearm pattern, each
          // using its own StageData note count.
          if (skill.Trigger.Value == (int)Skill_Trigger.Swipe)//スワイプノーツ単位
          {
            if ((StageData.SwipeNoteCount % (int)skill.Trigger.Parameter) == 0 && StageData.SwipeNoteCount != 0)
            {
              if (skill.Enable == true)
              {
                this.CheckCondition(skill);
                skill.Enable = false;
              }
            }
            else
            {
              if (skill.Enable == false)
                skill.Enable = true;
            }
          }
          if (skill.Trigger.Value == (int)Skill_Trigger.Put)//プットノーツ単位
          {
            if ((StageData.PutNoteCount % (int)skill.Trigger.Parameter) == 0 && StageData.PutNoteCount != 0)
            {
              if (skill.Enable == true)
              {
                this.CheckCondition(skill);
                skill.Enable = false;
              }
            }
            else
            {
              if (skill.Enable == false)
                skill.Enable = true;
            }
          }
          if (skill.Trigger.Value == (int)Skill_Trigger.Suspend)//Suspendノーツ単位
          {
            if ((StageData.SuspendNoteCount % (int)skill.Trigger.Parameter) == 0 && StageData.SuspendNoteCount != 0)
            {
              if (skill.Enable == true)
              {
                this.CheckCondition(skill);
                skill.Enable = false;
              }
            }
            else
            {
              if (skill.Enable == false)
                skill.Enable = true;
            }
          }
          // Like the bar trigger, the combo and elegant checks use Parameter without an int cast.
          if (skill.Trigger.Value == (int)Skill_Trigger.Combo)//コンボ毎
          {
            if (StageData.CurrentCombo % skill.Trigger.Parameter == 0 && StageData.CurrentCombo != 0)
            {
              if (skill.Enable == true)
              {
                this.CheckCondition(skill);
                skill.Enable = false;
              }
            }
            else
            {
              if (skill.Enable == false)
                skill.Enable = true;
            }
          }
          if (skill.Trigger.Value == (int)Skill_Trigger.Elegant)
          {
            if (StageData.ElegantCount % skill.Trigger.Parameter == 0 && StageData.ElegantCount != 0)
            {
              if (skill.Enable == true)
              {
                this.CheckCondition(skill);
                skill.Enable = false;
              }
            }
            else
            {
              if (skill.Enable == false)
                skill.Enable = true;
            }
          }
        });

      //発動している効果の時間切れをチェック
      for (int i = this.skillExecuteList.Count-1; i >= 0; i--)
      {
        // Walking the list backward lets ResetSkillEfficacy remove entry i without shifting
        // entries not yet visited. For example, an entry with 0.1 left and a deltaTime of 0.2
        // drops to -0.1 and is reset this frame.
        this.skillExecuteList[i].TimeLeft -= Time.deltaTime;
        if (this.skillExecuteList[i].TimeLeft <= 0)
        {
          this.ResetSkillEfficacy(i);
        }
      }
    }
  }

  /// <summary>
  /// Only the Probability condition is handled, so any other Condition.Value never runs the skill.
  /// Parameter is a percentage: 30 becomes 0.3, and Random.value in [0,1] must be at or below it,
  /// so 100 always succeeds. The caller clears Enable even when the roll fails, so a failed skill
  /// waits for the next multiple.
  /// </summary>
  private void CheckCondition(Skill skill)
  {
    if (skill.Condition.Value == (int)Skill_Condition.Probability)//発動確率
    {
      float rand = UnityEngine.Random.value;
      if (rand <= (skill.Condition.Parameter / 100f))
      {
        this.ExecuteSkill(skill);
      }
    }
  }
  /// <summary>
  /// Before applying, scans active effects from newest to oldest and stops at the first relevant
  /// one. An active AP barrier blocks a new damage barrier, while a new AP barrier replaces an
  /// active damage barrier. A new Good bonus replaces an active Elegant bonus, while an active Good
  /// bonus blocks a new Elegant bonus.
  /// </summary>
  private void ExecuteSkill(Skill skill)
  {
    //同種のスキルがあるか&プライオリティチェック
    for (int i = this.skillExecuteList.Count-1; i >= 0; i--)
    {
      //比較(Skill.Detail.Value同値)
      if (this.skillExecuteList[i].Skillz.Detail.Value == skill.Detail.Value)
      {
        // For the same effect type, the new skill replaces the active one only with a strictly
        // higher priority. With active priority 2 and new priority 2, the method returns without
        // applying anything.
        if (this.skillExecuteList[i].Skillz.Priority < skill.Priority)
        {
          this.ResetSkillEfficacy(i);
          break;
        }
        else
        {
          return;
        }
      }
      //ここから発動させない技パターン
      //APバリア
      else if (this.skillExecuteList[i].Skillz.Detail.Value == (int)Skill_Detail.APBarrier && skill.Detail.Value == (int)Skill_Detail.DamageBarrier)
      {
        return;
      }
      //ダメージバリア
      else if (this.skillExecuteList[i].Skillz.Detail.Value == (int)Skill_Detail.DamageBarrier && skill.Detail.Value == (int)Skill_Detail.APBarrier)
      {
        this.ResetSkillEfficacy(i);
        break;
      }
      //エレガント加算効果
      else if (this.skillExecuteList[i].Skillz.Detail.Value == (int)Skill_Detail.ElegantComboAdditionEffect && skill.Detail.Value == (int)Skill_Detail.GoodComboAdditionEffect)
      {
        this.ResetSkillEfficacy(i);
        break;
      }
      //グッド加算効果
      else if (this.skillExecuteList[i].Skillz.Detail.Value == (int)Skill_Detail.GoodComboAdditionEffect && skill.Detail.Value == (int)Skill_Detail.ElegantComboAdditionEffect)
      {
        return;
      }
    }

    if (skill.Detail.Value == (int)Skill_Detail.TapPowerUp)
    {
      // Parameter is a percentage here: 50 sets BonusParameter to 0.5. The Elegant, Good and
      // special combo branches below scale their Parameter the same way.
      StageData.BonusParameter = skill.Detail.Parameter / 100f;
    }
    else if (skill.Detail.Value == (int)Skill_Detail.APBarrier)
    {
      // BarrierType uses 2 for the AP barrier and 1 for the damage barrier, and ResetSkillEfficacy
      // sets it back to 0.
      StageData.BarrierType = 2;
    }
    else if (skill.Detail.Value == (int)Skill_Detail.DamageBarrier)
    {
      StageData.BarrierType = 1;
    }
    else if (skill.Detail.Value == (int)Skill_Detail.HpRecovery)
    {
      // HP is added once at activation. The entry still stays in the list for EffectTime, but its
      // expiry changes no StageData field.
      StageData.AddHP(skill.Detail.Parameter);
    }
    else if (skill.Detail.Value == (int)Skill_Detail.NoDamage)
    {
      StageData.NoDamageFlag = true;
    }
    else if (skill.Detail.Value == (int)Skill_Detail.ComboKeep)
    {
      StageData.ComboKeepFlag = true;
    }
    else if (skill.Detail.Value == (int)Skill_Detail.ElegantComboAdditionEffect)
    {
      StageData.ElegantBonusParameter = skill.Detail.Parameter / 100f;
    }
    else if (skill.Detail.Value == (int)Skill_Detail.GoodComboAdditionEffect)
    {
      StageData.GoodBonusParameter = skill.Detail.Parameter / 100f;
    }
    else if (skill.Detail.Value == (int)Skill_Detail.SpecialComboEffect)
    {
      StageData.SpecialComboRatio = skill.Detail.Parameter / 100f;
    }

    // Every applied skill is tracked with its full EffectTime, so later activations can be
    // compared against it and Update can expire it.
    this.skillExecuteList.Add(new SkillExecute(skill,skill.EffectTime));

    if (StageData.StageEffectEnabled == true)
    {
      // The particle effect is keyed by the skill's member ID and plays only when StageData has
      // stage effects enabled.
      this.particleManager.PlaySkillEffect(skill.ExecuteMemberID);
    }
  }
  /// <summary>
  /// Clears the StageData field for the entry's effect type, then removes the entry. ListIndex must
  /// be a valid index into skillExecuteList.
  /// </summary>
  private void ResetSkillEfficacy(int  ListIndex)
  {
    int Value = skillExecuteList[ListIndex].Skillz.Detail.Value;
    if (Value == (int)Skill_Detail.TapPowerUp)
    {
      StageData.BonusParameter = 0f;
    }
    else if (Value == (int)Skill_Detail.APBarrier)
    {
      StageData.BarrierType = 0;
    }
    else if (Value == (int)Skill_Detail.DamageBarrier)
    {
      StageData.BarrierType = 0;
    }
    else if (Value == (int)Skill_Detail.HpRecovery)
    {

    }
    else if (Value == (int)Skill_Detail.NoDamage)
    {
      StageData.NoDamageFlag = false;
    }
    else if (Value == (int)Skill_Detail.ComboKeep)
    {
      StageData.ComboKeepFlag = false;
    }
    else if (Value == (int)Skill_Detail.ElegantComboAdditionEffect)
    {
      StageData.ElegantBonusParameter = 0f;
    }
    else if (Value == (int)Skill_Detail.GoodComboAdditionEffect)
    {
      StageData.GoodBonusParameter = 0f;
    }
    else if (Value == (int)Skill_Detail.SpecialComboEffect)
    {
      StageData.SpecialComboRatio = 0f;
    }
    // RemoveAt shifts later entries down, which is why callers either walk the list from the end
    // or break right after calling this.
    this.skillExecuteList.RemoveAt(ListIndex);
  }
}
