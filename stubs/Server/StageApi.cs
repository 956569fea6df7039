// Stand-in for the game's server/CDN (the real one cannot be had here): stage start, music file, continue, result and stage select.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// The paths of stage.md and play.md. A play starts at get_start_music (stamina taken, play_id
    /// issued), may be continued for stones or retired, and ends at set_end_music with exp, level,
    /// gold, drops (items, and new cards of the stage's drop_cards master ids, with their assets) and the high score.
    /// </summary>
    public class StageApi
    {
        private readonly Store store;
        private readonly Func<string> host;

        public StageApi(Store store, Func<string> host)
        {
            this.store = store;
            this.host = host;
        }

        public void Register(Dictionary<string, Func<JObject, JObject>> routes)
        {
            routes["/api/get_start_music"] = StartMusic;
            routes["/api/get_music_url"] = MusicUrl;
            routes["/api/set_music_copyright"] = MusicCopyright;
            routes["/api/set_stage_continue"] = StageContinue;
            routes["/api/set_end_music"] = EndMusic;
            routes["/api/get_main_bar"] = MainBar;
            routes["/api/get_music_stage_list"] = MusicStageList;
        }

        private JObject StartMusic(JObject request)
        {
            JObject music = store.Music(Store.Int(request, "music_id"));
            JObject stage = store.Stage(Store.Int(request, "stage_id"));
            JObject character = store.Character(Store.Int(request, "character_id"));
            JObject organization = store.Organization(Store.Int(request, "character_id"), Store.Int(request, "organization_no"));
            if (music == null || stage == null || Store.Int(stage, "music_id") != Store.Int(music, "music_id") || character == null || organization == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            List<JObject> cards = store.OrganizationCards(organization).Select(store.CardView).ToList();
            if (cards.Count < 3)
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            int energy = Store.Int(store.User, "energy");
            if (energy < Store.Int(stage, "energy"))
            {
                return ResultCode.Fail(ResultCode.NotEnough);
            }
            store.User["energy"] = energy - Store.Int(stage, "energy");
            int playId = store.NextId();
            store.List("plays").Add(new JObject
            {
                ["play_id"] = playId,
                ["music_id"] = music["music_id"],
                ["music_stage_id"] = stage["music_stage_id"],
                ["character_id"] = character["character_id"],
                ["continue_count"] = 0,
            });

            JObject power = store.Power(organization);
            JObject user = store.UserView();
            JObject start = new JObject();
            start["music_data"] = new JObject
            {
                ["music_data"] = Store.Pick(music, "music_id", "music_name", "url", "beat_per_minute", "beat_per_bar", "copyright_text"),
                ["stage_data"] = Store.Pick(stage, "music_stage_id", "music_id", "stage_rank", "total_note", "arrive_count"),
            };
            start["music_score"] = new JArray(stage["score"].Select((note, i) =>
            {
                JObject n = (JObject)note.DeepClone();
                n["sort"] = i + 1;
                return n;
            }));
            start["music_attainment"] = new JArray(stage["attainment"].Select(a =>
            {
                JObject v = (JObject)a.DeepClone();
                v["music_stage_id"] = stage["music_stage_id"];
                return v;
            }));
            start["user_skill"] = new JArray(cards.Select((card, i) => UserSkill(card, i + 1)));
            start["continue_point"] = stage["continue_point"];
            start["user_deck"] = new JArray(DeckCharacters(Store.Int(character, "character_id")).Select(id => new JObject { ["character_id"] = id }));
            start["user_score"] = power;
            start["user_energy"] = Store.Pick(user, "energy", "max_energy", "energy_recovery_time");
            start["other_score_id"] = Store.Int(request, "guest_id");
            start["total_score_power"] = Store.Stats.Skip(1).Sum(s => Store.Int(power, s));
            start["hp"] = power["hp"];
            start["music_kind"] = music["music_kind"];
            start["play_id"] = playId;
            start["character_closeness"] = Store.Pick(store.Named(character), "character_id", "character_name", "closeness_tension", "closeness_love", "closeness_death");
            start["character_organization"] = new JArray(cards.Select((card, i) => new JObject
            {
                ["card_id"] = card["card_id"],
                ["is_leader"] = i == 0 ? 1 : 0,
                ["position_number"] = i + 1,
            }));

            JArray assets = new JArray(cards.SelectMany(c => store.CardAssets(Store.Int(c, "card_id"))).Where(a => Store.Int(a, "type") == 5));
            foreach (JObject bg in store.Rows("assets").Where(a => Store.Int(a, "type") == 7 && Store.Int(a, "id") == Store.Int(music, "music_id")))
            {
                assets.Add(bg.DeepClone());
            }
            return new JObject
            {
                ["music_start"] = start,
                ["asset_data"] = assets,
                ["music_srx"] = music["music_srx"],
            };
        }

        /// <summary>A card's skill at its skill level: the result grows 10% of the base a level above 1.</summary>
        private JObject UserSkill(JObject card, int position)
        {
            JObject skill = store.Find("mst_skill", "skill_id", Store.Int(card, "skill_id"));
            JObject s = Store.Pick(skill, "skill_id", "skill_triggering_condition_id", "skill_judgment_condition_id", "skill_result_id", "priority_num");
            s["skill_triggering_condition_num_total"] = skill["skill_triggering_condition_num"];
            s["skill_judgment_condition_num_total"] = skill["skill_judgment_condition_num"];
            s["skill_result_num_total"] = (float)skill["skill_result_num"] * (9 + Store.Int(card, "skill_level")) / 10;
            s["effect_time"] = skill["effect_time"];
            s["character_id"] = card["character_id"];
            s["position_number"] = position;
            return s;
        }

        /// <summary>The characters of the first deck that holds this character, else the character alone.</summary>
        private IEnumerable<int> DeckCharacters(int characterId)
        {
            JObject deck = store.Rows("decks").FirstOrDefault(d => Store.Int(d, "character_id") == characterId);
            if (deck == null)
            {
                return new[] { characterId };
            }
            return store.Rows("decks").Where(d => Store.Int(d, "deck_no") == Store.Int(deck, "deck_no"))
                .OrderBy(d => Store.Int(d, "position")).Select(d => Store.Int(d, "character_id"));
        }

        /// <summary>Where to download the music file, saved by the client under music/file_name.</summary>
        private JObject MusicUrl(JObject request)
        {
            JObject music = store.Music(Store.Int(request, "music_id"));
            if (music == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            return new JObject
            {
                ["music_id"] = music["music_id"],
                ["url"] = host() + "/music/" + (string)music["url"],
                ["file_name"] = music["url"],
            };
        }

        private JObject MusicCopyright(JObject request)
        {
            JObject music = store.Music(Store.Int(request, "music_id"));
            if (music == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            return new JObject { ["music_id"] = music["music_id"], ["copyright_text"] = music["copyright_text"] };
        }

        /// <summary>continue_type 1: continue for the stage's continue_point stones (free ones first); 2: retire, ending the play.</summary>
        private JObject StageContinue(JObject request)
        {
            JObject play = store.Find("plays", "play_id", Store.Int(request, "play_id"));
            if (play == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            int type = Store.Int(request, "continue_type");
            if (type == 1)
            {
                if (!store.TakePoints(Store.Int(store.Stage(Store.Int(play, "music_stage_id")), "continue_point")))
                {
                    return ResultCode.Fail(ResultCode.NotEnough);
                }
                play["continue_count"] = Store.Int(play, "continue_count") + 1;
            }
            else if (type == 2)
            {
                play.Remove();
            }
            else
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            return new JObject();
        }

        /// <summary>Ends the play: exp and gold of the stage (level up refills stamina), drops, score rewards, high score, closeness, and the stage's event and unread stories if it has them.</summary>
        private JObject EndMusic(JObject request)
        {
            JObject play = store.Find("plays", "play_id", Store.Int(request, "play_id"));
            if (play == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            if (Store.Int(play, "music_id") != Store.Int(request, "music_id") || Store.Int(play, "music_stage_id") != Store.Int(request, "stage_id"))
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            play.Remove();
            JObject stage = store.Stage(Store.Int(play, "music_stage_id"));
            int score = Store.Int(request, "score");
            bool perfect = Store.Int(request, "perfect_flg") != 0;

            JObject stageEnd = new JObject();
            stageEnd["user_stage"] = UpdateUserStage(stage, score, perfect, out int oldRank);
            List<JObject> met = stage["attainment"].OfType<JObject>().Where(a => Store.Int(a, "attainment_num") <= score).ToList();
            stageEnd["user_rank"] = met.Count;
            stageEnd["user_data"] = GainUser(Store.Int(stage, "exp"), Store.Int(stage, "gold"));

            List<JObject> drops = stage["drop_items"].OfType<JObject>().ToList();
            List<JObject> attained = met.Where(a => Store.Int(a, "attainment_rank") > oldRank).ToList();
            drops.ForEach(d => store.AddItem(Store.Int(d, "item_id"), Store.Int(d, "num")));
            attained.ForEach(a => store.AddItem(Store.Int(a, "item_id"), Store.Int(a, "num")));
            stageEnd["drop_item"] = new JArray(drops.Select(d => new JObject
            {
                ["present_category_id"] = 1,
                ["item_id"] = d["item_id"],
                ["clothes_id"] = 0,
                ["mascot_clothes_id"] = 0,
                ["num"] = d["num"],
            }));
            stageEnd["attainment_data"] = new JArray(attained.Select(a => Store.Pick(a, "attainment_category_id", "attainment_rank",
                "present_category_id", "item_id", "num", "item_name")));

            JObject character = store.Character(Store.Int(play, "character_id"));
            stageEnd["character_data"] = new JArray(GainCharacter(character, Store.Int(stage, "exp")));
            stageEnd["insert_character"] = new JArray();
            List<JObject> cards = (stage["drop_cards"] ?? new JArray()).Select(m => new JObject { ["card_id"] = store.NextId(), ["m_card_id"] = m,
                ["level"] = 1, ["cap_break"] = 0, ["integrate"] = 0, ["skill_level"] = 1, ["lock_flg"] = 0 }).ToList();
            cards.ForEach(store.List("cards").Add);
            stageEnd["card_data"] = store.CardViews(cards);
            stageEnd["deck_data"] = null;
            stageEnd["after_deck_data"] = null;
            stageEnd["friend_request_user_id"] = 0;
            stageEnd["trophy_message"] = null;
            List<int> itemIds = drops.Concat(attained).Select(d => Store.Int(d, "item_id")).Distinct().ToList();
            stageEnd["item_list"] = new JArray(itemIds.Select(store.ItemView));
            stageEnd["event_data"] = stage["event_data"]?.DeepClone();
            GainCloseness(character, stageEnd, perfect, Store.Int(request, "miss_value") > 0);
            stageEnd["new_story"] = new JArray();
            stageEnd["unread_story"] = stage["unread_story"]?.DeepClone();
            return new JObject
            {
                ["stage_end"] = stageEnd,
                ["asset_data"] = new JArray(store.Rows("assets").Where(a => Store.Int(a, "type") == 13 && itemIds.Contains(Store.Int(a, "id")))
                    .Concat(cards.SelectMany(c => store.CardAssets(Store.Int(c, "card_id"))))),
            };
        }

        /// <summary>Keeps the stage's best score, clear, full combo and score-reward rank; gives the rank before this play.</summary>
        private JObject UpdateUserStage(JObject stage, int score, bool perfect, out int oldRank)
        {
            JObject row = store.Find("user_stages", "music_stage_id", Store.Int(stage, "music_stage_id"));
            if (row == null)
            {
                row = new JObject { ["music_stage_id"] = stage["music_stage_id"], ["high_score"] = 0, ["clear_flg"] = 0, ["perfect_flg"] = 0, ["attainment_rank"] = 0 };
                store.List("user_stages").Add(row);
            }
            oldRank = Store.Int(row, "attainment_rank");
            row["high_score"] = Math.Max(Store.Int(row, "high_score"), score);
            row["clear_flg"] = 1;
            row["perfect_flg"] = perfect ? 1 : Store.Int(row, "perfect_flg");
            row["attainment_rank"] = Math.Max(oldRank, stage["attainment"].Count(a => Store.Int((JObject)a, "attainment_num") <= score));
            return new JObject { ["perfect_flg"] = Store.Int(row, "perfect_flg") != 0, ["high_score"] = row["high_score"] };
        }

        /// <summary>Adds exp and gold; each level reached takes its exp and refills stamina to the new cap.</summary>
        private JObject GainUser(int exp, int gold)
        {
            JObject user = store.User;
            int before = Store.Int(user, "exp");
            int level = Store.Int(user, "level");
            int after = before + exp;
            int maxLevel = store.Rows("mst_user_level").Max(r => Store.Int(r, "level"));
            while (level < maxLevel && after >= Store.Int(store.LevelRow(level), "exp"))
            {
                after -= Store.Int(store.LevelRow(level), "exp");
                level++;
            }
            bool levelUp = level > Store.Int(user, "level");
            user["level"] = level;
            user["exp"] = after;
            user["gold"] = Store.Int(user, "gold") + gold;
            JObject view = store.UserView();
            if (levelUp)
            {
                user["energy"] = Math.Max(Store.Int(user, "energy"), Store.Int(view, "max_energy"));
            }
            return new JObject
            {
                ["user_id"] = user["user_id"],
                ["level"] = level,
                ["user_exp"] = before,
                ["energy"] = user["energy"],
                ["energy_recovery_time"] = user["energy_recovery_time"],
                ["gold"] = user["gold"],
                ["next_level_data"] = new JObject { ["exp"] = view["next_exp"] },
                ["user_exp_after"] = after,
                ["max_energy"] = view["max_energy"],
                ["plus_gold"] = gold,
                ["level_up"] = levelUp ? 1 : 0,
                ["display_exp"] = after,
                ["display_next_lv_exp"] = view["next_exp"],
            };
        }

        /// <summary>The played character's exp (a level every 100 exp).</summary>
        private JObject GainCharacter(JObject character, int exp)
        {
            int before = Store.Int(character, "character_exp");
            int level = Store.Int(character, "character_level");
            int after = before + exp;
            int afterLevel = 1 + after / 100;
            character["character_exp"] = after;
            character["character_level"] = afterLevel;
            JObject v = Store.Pick(store.Named(character), "user_character_id", "character_id", "character_name", "job_class_id", "job_class_name");
            v["character_exp"] = before;
            v["character_level"] = level;
            v["character_exp_after"] = after;
            v["after_level"] = afterLevel;
            v["display_exp"] = after % 100;
            v["display_next_exp"] = 100;
            v["job_class_up"] = 0;
            v["next_level_data"] = new JObject { ["character_exp"] = afterLevel * 100 };
            return v;
        }

        /// <summary>A play raises love by 1, tension by 1 on a full combo, death by 1 with any miss.</summary>
        private static void GainCloseness(JObject character, JObject stageEnd, bool perfect, bool missed)
        {
            foreach (string kind in new[] { "tension", "love", "death" })
            {
                int before = Store.Int(character, "closeness_" + kind);
                bool gain = kind == "love" || (kind == "tension" && perfect) || (kind == "death" && missed);
                character["closeness_" + kind] = before + (gain ? 1 : 0);
                stageEnd["before_" + kind] = before;
                stageEnd["after_" + kind] = character["closeness_" + kind];
            }
        }

        /// <summary>The main bar: the user as at startup.</summary>
        private JObject MainBar(JObject request)
        {
            return new JObject { ["gmd_user"] = store.UserView() };
        }

        /// <summary>
        /// The songs and their stages with the user's best results and the item an event stage takes
        /// (with how many the user holds), the assets of the song banners, event banners and item
        /// icons, and the event banner and miracle of the stage select.
        /// </summary>
        private JObject MusicStageList(JObject request)
        {
            JObject select = (JObject)store.State["stage_select"] ?? new JObject();
            return new JObject
            {
                ["music_list"] = new JArray(store.Rows("musics").Select(m =>
                {
                    JObject v = Store.Pick(m, "music_id", "music_name", "music_kind", "music_kind_id", "mode", "new_flg");
                    v["stages"] = new JArray(store.Rows("stages").Where(s => Store.Int(s, "music_id") == Store.Int(m, "music_id")).Select(s =>
                    {
                        JObject result = store.Find("user_stages", "music_stage_id", Store.Int(s, "music_stage_id"));
                        JObject stage = Store.Pick(s, "music_stage_id", "stage_rank", "energy", "difficulty", "total_note");
                        int eventItem = Store.Int(s, "event_item_id");
                        stage["event_item"] = eventItem == 0 ? null : new JObject { ["item_id"] = eventItem, ["item_num"] = Store.Int(store.Find("items", "item_id", eventItem), "num") };
                        stage["high_score"] = Store.Int(result, "high_score");
                        stage["clear_flg"] = Store.Int(result, "clear_flg");
                        stage["perfect_flg"] = Store.Int(result, "perfect_flg");
                        stage["attainment_rank"] = Store.Int(result, "attainment_rank");
                        return stage;
                    }));
                    return v;
                })),
                ["asset_data"] = new JArray(store.Rows("assets").Where(a => new[] { 11, 12, 13 }.Contains(Store.Int(a, "type")))),
                ["banner_asset_id"] = select["banner_asset_id"] ?? -1,
                ["miracle_time"] = Store.Int(select, "miracle_time"),
                ["miracle_num"] = Store.Int(select, "miracle_num"),
            };
        }
    }
}
