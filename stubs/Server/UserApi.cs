// Stand-in for the game's server/CDN (the real one cannot be had here): startup, home, characters, costumes, ranking, data transfer.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>The paths of net.md: the user at startup and the character, costume, closeness ranking and transfer APIs.</summary>
    public class UserApi
    {
        private readonly Store store;

        public UserApi(Store store)
        {
            this.store = store;
        }

        public void Register(Dictionary<string, Func<JObject, JObject>> routes)
        {
            routes["/api/get_startup"] = Startup;
            routes["/api/get_home"] = Home;
            routes["/api/character"] = CharacterList;
            routes["/api/character/detail"] = CharacterDetail;
            routes["/api/character/select"] = CharacterSelect;
            routes["/api/character/setcard"] = SetCard;
            routes["/api/tutorial_manager"] = TutorialManager;
            routes["/api/get_closeness_ranking"] = ClosenessRanking;
            routes["/api/get_costume"] = CostumeList;
            routes["/api/get_costume_all"] = CostumeMaster;
            routes["/api/set_costume"] = SetCostume;
            routes["/api/input_change_device_code"] = DataTransfer;
        }

        /// <summary>Issues the session and sends the whole user; the login time moves to now.</summary>
        private JObject Startup(JObject request)
        {
            JObject state = store.State;
            state["session"] = "sess-" + store.NextId();
            JObject r = new JObject();
            r["sess"] = state["session"];
            r["gmd_user"] = store.UserView();
            r["gmd_user_deck"] = new JArray(store.Rows("decks").Select(store.UserDeckView));
            r["gmd_user_character"] = new JArray(store.Rows("characters").Select(c => store.CharacterView(c, true)));
            r["gmd_user_card"] = store.CardViews(store.Rows("cards"));
            r["gmd_user_mascot_costume"] = state["user_mascot_costume"];
            r["character_organization"] = state["organizations"];
            r["banner_data"] = state["banner_data"];
            r["mst_leader_skill"] = state["mst_leader_skill"];
            r["mst_skill"] = state["mst_skill"];
            r["new_notification"] = state["new_notification"];
            r["gmd_user_item"] = new JArray(store.Rows("items").Select(i => store.ItemView(Store.Int(i, "item_id"))));
            r["login_bonus"] = state["login_bonus"];
            r["is_tutorial"] = IsTutorial();
            r["is_new_information"] = state["is_new_information"];
            r["asset_data"] = store.Assets();
            r["mst_item"] = state["mst_item"];
            r["last_login"] = store.User["last_login"];
            r["m_targetSceneTabInformations"] = state["target_scene_tabs"];
            r.Merge(state["startup_settings"]);
            store.User["last_login"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return r;
        }

        private bool IsTutorial()
        {
            return Store.Int(store.User, "tutorial_step") < (int)store.State["tutorial_end_step"];
        }

        /// <summary>The home screen's badges, and the home character's lines (CMessageInformation).</summary>
        private JObject Home(JObject request)
        {
            return new JObject
            {
                ["new_notification"] = store.State["new_notification"],
                ["message_information"] = store.State["home_messages"],
            };
        }

        private JObject CharacterList(JObject request)
        {
            int main = Store.Int(store.User, "main_character_id");
            return new JObject
            {
                ["character"] = new JArray(store.Rows("characters").Select(c => new JObject
                {
                    ["character_id"] = c["character_id"],
                    ["character_name"] = store.CharacterMaster(Store.Int(c, "character_id"))["character_name"],
                    ["is_main"] = Store.Int(c, "character_id") == main,
                })),
            };
        }

        private JObject CharacterDetail(JObject request)
        {
            JObject character = store.Character(Store.Int(request, "character_id"));
            if (character == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            List<JObject> organizations = store.Rows("organizations")
                .Where(o => Store.Int(o, "character_id") == Store.Int(character, "character_id")).ToList();
            return new JObject
            {
                ["closeness_character"] = store.Closeness(character),
                ["character_organization"] = new JArray(organizations),
                ["asset"] = OrganizationAssets(organizations),
                ["main_character"] = new JObject { ["character_id"] = store.User["main_character_id"] },
            };
        }

        private JArray OrganizationAssets(IEnumerable<JObject> organizations)
        {
            return new JArray(organizations.SelectMany(store.OrganizationCards)
                .SelectMany(card => store.CardAssets(Store.Int(card, "card_id"))));
        }

        private JObject CharacterSelect(JObject request)
        {
            JObject character = store.Character(Store.Int(request, "character_id"));
            if (character == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            store.User["main_character_id"] = character["character_id"];
            return new JObject();
        }

        /// <summary>Sets a character's organization: owned cards in distinct positions 1-3.</summary>
        private JObject SetCard(JObject request)
        {
            int characterId = Store.Int(request, "character_id");
            int organizationNo = Store.Int(request, "organization_no");
            JArray setCards = Store.Get(request, "set_card") as JArray ?? new JArray();
            if (store.Character(characterId) == null || setCards.Any(s => store.Card(Store.Int((JObject)s, "card_id")) == null))
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            List<int> positions = setCards.Select(s => Store.Int((JObject)s, "position_number")).ToList();
            List<int> cards = setCards.Select(s => Store.Int((JObject)s, "card_id")).ToList();
            if (organizationNo < 1 || positions.Any(p => p < 1 || p > 3) || positions.Distinct().Count() < positions.Count
                || cards.Distinct().Count() < cards.Count)
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            JObject organization = store.Organization(characterId, organizationNo);
            if (organization == null)
            {
                organization = new JObject { ["character_id"] = characterId, ["organization_no"] = organizationNo };
                store.List("organizations").Add(organization);
            }
            organization["set_card"] = new JArray(setCards.Select(s => new JObject
            {
                ["card_id"] = Store.Int((JObject)s, "card_id"),
                ["position_number"] = Store.Int((JObject)s, "position_number"),
            }));
            return new JObject
            {
                ["character_organization"] = organization,
                ["asset"] = OrganizationAssets(new[] { organization }),
            };
        }

        /// <summary>
        /// Records the tutorial step; the tutorial is over once it reaches tutorial_end_step. Carries
        /// the setcard fields too when the card setting sends them here during the tutorial.
        /// </summary>
        private JObject TutorialManager(JObject request)
        {
            JObject r = new JObject();
            if (Store.Get(request, "set_card") != null)
            {
                r = SetCard(request);
                if (Store.Int(r, "result") != ResultCode.Ok)
                {
                    return r;
                }
            }
            store.User["tutorial_step"] = Store.Int(request, "tutorial_step");
            r["tutorial_step"] = store.User["tutorial_step"];
            r["is_tutorial"] = IsTutorial();
            return r;
        }

        /// <summary>The ranking round asked for by times (0 or less: the latest), with the user's own row.</summary>
        private JObject ClosenessRanking(JObject request)
        {
            int times = Store.Int(request, "times");
            JObject ranking = times > 0
                ? store.Find("closeness_rankings", "times", times)
                : store.Rows("closeness_rankings").OrderBy(r => Store.Int(r, "times")).LastOrDefault();
            if (ranking == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            JObject view = (JObject)ranking.DeepClone();
            view.Remove("prize");
            view["ranking_own"] = ranking["ranking_data"].OfType<JObject>()
                .FirstOrDefault(r => Store.Int(r, "user_id") == Store.Int(store.User, "user_id"));
            return new JObject
            {
                ["ranking"] = view,
                ["prize"] = ranking["prize"],
                ["asset_data"] = new JArray(ranking["ranking_data"].OfType<JObject>()
                    .SelectMany(r => store.CardAssets(Store.Int(r, "card_id"))).Where(a => Store.Int(a, "type") == 1)),
            };
        }

        private JObject CostumeList(JObject request)
        {
            JObject character = store.Character(Store.Int(request, "character_id"));
            if (character == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            return new JObject
            {
                ["gmd_user_costume"] = new JArray(store.OwnedCostumes(Store.Int(character, "character_id"))),
                ["gmd_user_character"] = store.CharacterView(character, false),
                ["asset_data"] = new JArray(),
            };
        }

        /// <summary>costume_type 1: the characters' costume master; 2: the mascots'.</summary>
        private JObject CostumeMaster(JObject request)
        {
            int type = Store.Int(request, "costume_type");
            IEnumerable<JObject> data = type == 1
                ? store.Rows("mst_costume").Select(c => Store.Pick(c, "costume_id", "clothes_id", "character_id", "costume_name", "version", "default_flg"))
                : type == 2
                ? store.Rows("mst_mascot_costume").Select(c => Store.Pick(c, "mascot_costume_id", "mascot_clothes_id", "mascot_character_id", "mascot_costume_name", "version"))
                : Enumerable.Empty<JObject>();
            return new JObject { ["costume_data"] = new JArray(data) };
        }

        /// <summary>Dresses the costume's character in an owned costume.</summary>
        private JObject SetCostume(JObject request)
        {
            int costumeId = Store.Int(request, "costume_id");
            JObject owned = store.Find("user_costumes", "costume_id", costumeId);
            if (owned == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            int characterId = Store.Int(store.CostumeView(owned), "character_id");
            JObject character = store.Character(characterId);
            character["costume_id"] = costumeId;
            return new JObject
            {
                ["gmd_user_costume"] = new JArray(store.OwnedCostumes(characterId)),
                ["gmd_user_character"] = store.CharacterView(character, false),
            };
        }

        /// <summary>A right code and password bind the request's gu_id to the account.</summary>
        private JObject DataTransfer(JObject request)
        {
            string guId = Store.Str(request, "gu_id");
            if (!store.Rows("transfers").Any(t => Store.Str(request, "change_device_code") == Store.Str(t, "change_device_code")
                && Store.Str(request, "password") == Store.Str(t, "password")) || string.IsNullOrEmpty(guId))
            {
                return ResultCode.Fail(ResultCode.TransferRefused);
            }
            JArray guIds = (JArray)store.User["gu_ids"];
            if (!guIds.Any(g => (string)g == guId))
            {
                guIds.Add(guId);
            }
            return new JObject();
        }
    }
}
