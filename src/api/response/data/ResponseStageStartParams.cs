/*
 * Data types for the music start response. MusicStart gathers the song and stage data, beat rows,
 * attainments, skills, deck, score power, energy and closeness for one play. StageStartController
 * persists it as a whole after copying asset_data and music_srx onto it. The nested classes are
 * plain property bags with no logic, and MusicStartMusicData links a MusicData to its stage row.
 */
using System.Collections.Generic;

namespace api.response.data
{
        /// <summary>
        /// Has only an empty constructor and no properties.
        /// </summary>
        public class StageStartPrams
        {
                public StageStartPrams(){}
        }

        /// <summary>
        /// Implements IPersistentData so PersistentDataManager.Save can store it.
        /// StageStartController reads the music ID through music_data.music_data.music_id.
        /// </summary>
        public class MusicStart : IPersistentData
        {
                /// <summary>
                /// Two levels are named music_data: this holds a MusicStartMusicData, whose own
                /// music_data is the MusicData.
                /// </summary>
                public MusicStartMusicData                      music_data { get; set; }
                public List<MusicScore>                         music_score { get; set; }
                public List<MusicAttainment>                    music_attainment { get; set; }
                public List<UserSkill>                          user_skill { get; set; }
                public int                                                      continue_point { get; set; }
                public List<MusicStartUserDeck>         user_deck { get; set; }
                public UserScorePower                           user_score { get; set; }
                public Energy                                           user_energy { get; set; }
                public int                                                      other_score_id { get; set; }
                public int                                                      total_score_power { get; set; }
                /// <summary>
                /// hp
                /// </summary>
                public int                                                      hp { get; set; }
                public string						music_kind { get; set; }
                public int                                                      play_id { get; set; }
                public ClosenessCharacter                       character_closeness { get; set; }
                public List<MusicStartOrganizationCard> character_organization { get; set; }
                /// <summary>
                /// StageStartController overwrites these two with the values from the outer
                /// response body.
                /// </summary>
                public List<AssetData>                          asset_data { get; set; }
                public bool                                                     music_srx { get; set; }
                /// <summary>
                /// Covers only music_data and music_score. Neither type overrides ToString, so both
                /// print as type names, and a null value adds nothing after the equals sign.
                /// </summary>
                public override string ToString()
                {
                        System.Text.StringBuilder builder = new System.Text.StringBuilder();
                        builder.Append("music_data=" + music_data );
                        builder.Append(",music_score=" + music_score );
                        return builder.ToString();
                }
        }
        public class MusicStartMusicData
        {
                public MusicData music_data { get; set; }
                public MusicStartStageData stage_data { get; set; }
        }
        /// <summary>
        /// Carries its own music_id, but StageStartController reads the one on MusicData instead.
        /// </summary>
        public class MusicStartStageData
        {
                public int music_stage_id { get; set;}
                public int music_id { get; set;}
                public int stage_rank { get; set;}
                public int total_note { get; set;}
                public float arrive_count { get; set;}
        }
        /// <summary>
        /// One entry per beat. sort is an int, while timing, point and swipe counts are floats.
        /// </summary>
        public class MusicScore
        {
                public float beat_timing { get; set;}
                public string beat_line { get; set;}
                public string beat_gesture { get; set;}
                public float beat_point { get; set;}
                public float beat_swipe_pf_num { get; set;}
                public float beat_swipe_good_num { get; set;}
                public string beat_group { get; set;}
                public int sort { get; set;}
        }
        /// <summary>
        /// Each row refers to a stage by music_stage_id, the same key MusicStartStageData carries.
        /// </summary>
        public class MusicAttainment
        {
                public int music_stage_attainment_id { get; set;}
                public int music_stage_id { get; set;}
                public int attainment_category_id { get; set;}
                public int attainment_rank { get; set;}
                public int attainment_num { get; set;}
                public int present_category_id{ get; set;}
                public int item_id { get; set; }
                public int num { get; set; }
                public string item_name { get; set; }
                public string comment { get; set; }
        }

        public class MusicStartUserDeck
        {
                public int character_id { get; set; }
        }

        /// <summary>
        /// All values here are floats, while MusicStart.hp and total_score_power are ints.
        /// </summary>
        public class UserScorePower
        {
                /// <summary>
                /// hp
                /// </summary>
                public float hp { get; set; }
                public float score_power_tap { get; set; }
                public float score_power_swip { get; set; }
                public float score_power_put { get; set; }
                public float score_power_sus { get; set; }
        }

        /// <summary>
        /// Each id field has a matching float total, alongside the owning character_id and
        /// position_number.
        /// </summary>
        public class UserSkill
        {
                public int skill_id { get; set; }
                public int skill_triggering_condition_id { get; set; }
                public int skill_judgment_condition_id { get; set; }
                public int skill_result_id { get; set; }
                public float priority_num { get; set; }
                public float skill_triggering_condition_num_total { get; set; }
                public float skill_judgment_condition_num_total { get; set; }
                public float skill_result_num_total { get; set; }
                public float effect_time { get; set; }
                public int character_id { get; set; }
                public int position_number { get; set; }
        }

        public class ClosenessCharacter
        {
                public int character_id { get; set; }
                public string character_name { get; set; }
                public int closeness_tension { get; set; }
                public int closeness_love { get; set; }
                public int closeness_death { get; set; }
        }
        /// <summary>
        /// is_leader is an int, not a bool, so compare it numerically.
        /// </summary>
        public class MusicStartOrganizationCard
        {
			public int card_id { get; set; }

			public int is_leader { get; set; }

			public int position_number { get; set; }
        }

}
