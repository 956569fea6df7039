// Stand-in for the game's server/CDN (the real one cannot be had here): the in-memory state and the records built from it.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// The live state (seed.json as changed by the requests), with the lookups the paths share and
    /// the records they send: a card's stats, a deck's power, the asset rows and so on are computed
    /// from the state when asked, never stored twice.
    /// </summary>
    public class Store
    {
        public readonly JObject State;

        public Store(JObject state)
        {
            State = state;
        }

        // ---- plain access ----

        public JObject User { get { return (JObject)State["user"]; } }

        public JArray List(string name)
        {
            return (JArray)State[name];
        }

        public IEnumerable<JObject> Rows(string name)
        {
            return List(name).OfType<JObject>();
        }

        public JObject Find(string list, string key, int id)
        {
            return Rows(list).FirstOrDefault(o => Int(o, key) == id);
        }

        public int NextId()
        {
            int id = (int)State["next_id"];
            State["next_id"] = id + 1;
            return id;
        }

        /// <summary>A member of a request or row, null when absent or null. Names match case-insensitively.</summary>
        public static JToken Get(JObject o, string key)
        {
            JToken t = o == null ? null : o.GetValue(key, StringComparison.OrdinalIgnoreCase);
            return t == null || t.Type == JTokenType.Null ? null : t;
        }

        public static int Int(JObject o, string key)
        {
            JToken t = Get(o, key);
            return t == null ? 0 : (int)t;
        }

        public static string Str(JObject o, string key)
        {
            JToken t = Get(o, key);
            return t == null ? null : (string)t;
        }

        public static JObject Pick(JObject o, params string[] keys)
        {
            JObject r = new JObject();
            foreach (string k in keys)
            {
                r[k] = o[k] == null ? null : o[k].DeepClone();
            }
            return r;
        }

        // ---- user ----

        public JObject LevelRow(int level)
        {
            return Rows("mst_user_level").LastOrDefault(r => Int(r, "level") <= level) ?? Rows("mst_user_level").First();
        }

        /// <summary>gmd_user: the stored user plus the exp needed for the next level and the stamina cap of the level.</summary>
        public JObject UserView()
        {
            JObject u = (JObject)User.DeepClone();
            u.Remove("gu_ids");
            JObject level = LevelRow(Int(User, "level"));
            u["next_exp"] = level["exp"];
            u["max_energy"] = level["max_energy"];
            return u;
        }

        public int Points()
        {
            return Int(User, "point") + Int(User, "free_point");
        }

        /// <summary>Takes stones, free ones first; false (and nothing taken) when there are too few.</summary>
        public bool TakePoints(int n)
        {
            if (Points() < n)
            {
                return false;
            }
            int free = Math.Min(n, Int(User, "free_point"));
            User["free_point"] = Int(User, "free_point") - free;
            User["point"] = Int(User, "point") - (n - free);
            return true;
        }

        public bool TakeGold(int n)
        {
            if (Int(User, "gold") < n)
            {
                return false;
            }
            User["gold"] = Int(User, "gold") - n;
            return true;
        }

        // ---- cards ----

        public JObject Card(int cardId)
        {
            return Find("cards", "card_id", cardId);
        }

        public JObject CardMaster(int mCardId)
        {
            return Find("mst_card", "m_card_id", mCardId);
        }

        public int MaxLevel(JObject card)
        {
            JObject cap = Find("mst_card_cap_break", "card_rank", Int(CardMaster(Int(card, "m_card_id")), "card_rank"));
            return Int(cap, "card_max_level") + 5 * Int(card, "cap_break");
        }

        public int MaxCapBreak(JObject card)
        {
            return Int(Find("mst_card_cap_break", "card_rank", Int(CardMaster(Int(card, "m_card_id")), "card_rank")), "max_cap_break_num");
        }

        /// <summary>
        /// UserCard: the owned card with its master's name, rank and skills, and stats grown from the
        /// master's base: +10% of base a level above 1, +20% of base per integrated card.
        /// </summary>
        public JObject CardView(JObject card)
        {
            JObject m = CardMaster(Int(card, "m_card_id"));
            JObject v = new JObject();
            v["card_id"] = card["card_id"];
            v["user_id"] = User["user_id"];
            v["m_card_id"] = card["m_card_id"];
            v["character_id"] = m["character_id"];
            v["card_name"] = m["card_name"];
            v["card_rank"] = m["card_rank"];
            v["level"] = card["level"];
            v["max_level"] = MaxLevel(card);
            v["cap_break"] = card["cap_break"];
            v["integrate"] = card["integrate"];
            v["skill_id"] = m["skill_id"];
            v["skill_level"] = card["skill_level"];
            v["leader_skill_id"] = m["leader_skill_id"];
            foreach (string stat in Stats)
            {
                int b = Int(m, stat);
                v[stat] = b + b * (Int(card, "level") - 1) / 10 + b * Int(card, "integrate") / 5;
            }
            v["lock_flg"] = card["lock_flg"];
            return v;
        }

        public static readonly string[] Stats = { "hp", "score_power_tap", "score_power_swip", "score_power_put", "score_power_sus" };

        public JArray CardViews(IEnumerable<JObject> cards)
        {
            return new JArray(cards.Select(CardView));
        }

        /// <summary>Removes an owned card, and takes it out of any organization.</summary>
        public void RemoveCard(int cardId)
        {
            Card(cardId).Remove();
            foreach (JObject organization in Rows("organizations"))
            {
                foreach (JToken set in organization["set_card"].Where(s => Int((JObject)s, "card_id") == cardId).ToList())
                {
                    set.Remove();
                }
            }
        }

        // ---- characters, costumes, organizations, decks ----

        /// <summary>The user's character (exp, level, costume, closeness); null when not held.</summary>
        public JObject Character(int characterId)
        {
            return Find("characters", "character_id", characterId);
        }

        public JObject CharacterMaster(int characterId)
        {
            return Find("mst_character", "character_id", characterId);
        }

        /// <summary>A copy of the user's character with its master's character_name and live2d_name.</summary>
        public JObject Named(JObject character)
        {
            JObject v = (JObject)character.DeepClone();
            JObject m = CharacterMaster(Int(character, "character_id"));
            v["character_name"] = m["character_name"];
            v["live2d_name"] = m["live2d_name"];
            return v;
        }

        public IEnumerable<JObject> OwnedCostumes(int characterId)
        {
            return Rows("user_costumes").Select(CostumeView).Where(c => Int(c, "character_id") == characterId);
        }

        /// <summary>gmd_user_costume row: the owned costume with its master's fields.</summary>
        public JObject CostumeView(JObject owned)
        {
            JObject m = Find("mst_costume", "costume_id", Int(owned, "costume_id"));
            JObject v = new JObject();
            v["user_costume_id"] = owned["user_costume_id"];
            v["user_id"] = User["user_id"];
            v["character_id"] = m["character_id"];
            v["costume_id"] = m["costume_id"];
            v["create_time"] = User["create_time"];
            v["update_time"] = User["create_time"];
            v["disabled"] = false;
            v["clothes_id"] = m["clothes_id"];
            v["costume_name"] = m["costume_name"];
            v["default_flg"] = m["default_flg"];
            return v;
        }

        /// <summary>gmd_user_character row; with costumes, also have_costume_ids as the client keeps them.</summary>
        public JObject CharacterView(JObject character, bool withCostumes)
        {
            JObject named = Named(character);
            JObject v = Pick(named, "user_character_id", "character_id", "character_name", "character_exp", "character_level",
                "job_class_id", "job_class_name", "costume_id");
            v["user_id"] = User["user_id"];
            v["create_time"] = User["create_time"];
            v["update_time"] = User["create_time"];
            v["disabled"] = false;
            if (withCostumes)
            {
                v["live2d_name"] = named["live2d_name"];
                v["closeness_tension"] = character["closeness_tension"];
                v["closeness_love"] = character["closeness_love"];
                v["closeness_death"] = character["closeness_death"];
                v["have_costume_ids"] = new JArray(OwnedCostumes(Int(character, "character_id"))
                    .Select(c => Pick(c, "clothes_id", "costume_id", "costume_name")));
            }
            return v;
        }

        public JObject Closeness(JObject character)
        {
            JObject v = Pick(Named(character), "character_id", "character_name", "closeness_tension", "closeness_love", "closeness_death");
            v["user_id"] = User["user_id"];
            return v;
        }

        public JObject Organization(int characterId, int organizationNo)
        {
            return Rows("organizations").FirstOrDefault(o => Int(o, "character_id") == characterId && Int(o, "organization_no") == organizationNo);
        }

        public IEnumerable<JObject> OrganizationCards(JObject organization)
        {
            if (organization == null)
            {
                return Enumerable.Empty<JObject>();
            }
            return organization["set_card"].OfType<JObject>().OrderBy(s => Int(s, "position_number"))
                .Select(s => Card(Int(s, "card_id"))).Where(c => c != null);
        }

        /// <summary>The summed stats of an organization's cards.</summary>
        public JObject Power(JObject organization)
        {
            JObject p = new JObject();
            List<JObject> cards = OrganizationCards(organization).Select(CardView).ToList();
            foreach (string stat in Stats)
            {
                p[stat] = cards.Sum(c => Int(c, stat));
            }
            return p;
        }

        /// <summary>DeckData: one deck slot with its character's power, every value a string but disabled.</summary>
        public JObject DeckView(JObject deck)
        {
            JObject organization = Organization(Int(deck, "character_id"), Int(deck, "organization_no"));
            JObject leader = OrganizationCards(organization).Select(CardView).FirstOrDefault();
            JObject v = new JObject();
            v["user_deck_id"] = Int(deck, "user_deck_id").ToString();
            v["user_id"] = Int(User, "user_id").ToString();
            v["deck_no"] = Int(deck, "deck_no").ToString();
            v["character_id"] = Int(deck, "character_id").ToString();
            v["position"] = Int(deck, "position").ToString();
            JObject power = Power(organization);
            foreach (string stat in Stats)
            {
                v[stat] = Int(power, stat).ToString();
            }
            v["leader_skill_id"] = Int(leader, "leader_skill_id").ToString();
            v["create_time"] = User["create_time"];
            v["update_time"] = User["create_time"];
            v["disabled"] = false;
            return v;
        }

        /// <summary>gmd_user_deck row: the deck slot as DeckData plus the organization it plays with.</summary>
        public JObject UserDeckView(JObject deck)
        {
            JObject v = DeckView(deck);
            v["organization_no"] = deck["organization_no"];
            return v;
        }

        // ---- items ----

        public JObject ItemView(int itemId)
        {
            JObject row = Find("items", "item_id", itemId);
            JObject v = new JObject();
            v["item_id"] = itemId;
            v["item_name"] = Find("mst_item", "item_id", itemId)?["item_name"];
            v["num"] = Int(row, "num");
            return v;
        }

        public void AddItem(int itemId, int num)
        {
            JObject row = Find("items", "item_id", itemId);
            if (row == null)
            {
                row = new JObject { ["item_id"] = itemId, ["num"] = 0 };
                List("items").Add(row);
            }
            row["num"] = Int(row, "num") + num;
        }

        // ---- assets ----

        /// <summary>The AssetData rows of one owned card, made from the card_asset_types templates ({id} = card id).</summary>
        public IEnumerable<JObject> CardAssets(int cardId)
        {
            foreach (JObject t in Rows("card_asset_types"))
            {
                JArray positions = (JArray)t["positions"] ?? new JArray(0);
                foreach (JToken position in positions)
                {
                    JObject a = new JObject();
                    a["id"] = cardId;
                    a["type"] = t["type"];
                    a["url"] = ((string)t["url"]).Replace("{id}", cardId.ToString());
                    a["version"] = t["version"];
                    a["position"] = position;
                    if (t["atlas_name"] != null)
                    {
                        a["atlas_name"] = t["atlas_name"];
                    }
                    yield return a;
                }
            }
        }

        /// <summary>Every asset row: those of the owned cards, then the fixed ones.</summary>
        public JArray Assets()
        {
            JArray all = new JArray();
            foreach (JObject card in Rows("cards"))
            {
                foreach (JObject a in CardAssets(Int(card, "card_id")))
                {
                    all.Add(a);
                }
            }
            foreach (JObject a in Rows("assets"))
            {
                all.Add(a.DeepClone());
            }
            return all;
        }

        // ---- music ----

        public JObject Music(int musicId)
        {
            return Find("musics", "music_id", musicId);
        }

        public JObject Stage(int stageId)
        {
            return Find("stages", "music_stage_id", stageId);
        }

        /// <summary>Length in seconds of the music file with this name: its longest chart plus two beats, at least 1 s.</summary>
        public double MusicSeconds(string fileName)
        {
            JObject music = Rows("musics").FirstOrDefault(m => Str(m, "url") == fileName);
            if (music == null)
            {
                return 1;
            }
            double beats = Rows("stages").Where(s => Int(s, "music_id") == Int(music, "music_id"))
                .SelectMany(s => s["score"]).Select(n => (double)n["beat_timing"]).DefaultIfEmpty(0).Max() + 2;
            return Math.Max(1, beats * 60 / (double)music["beat_per_minute"]);
        }
    }
}
