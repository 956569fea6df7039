// Stand-in for the game's server/CDN (the real one cannot be had here): resource versions, costume downloads, deck saving.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>The paths of menus.md and live2d.md: resource versions, costume URLs, the formation.</summary>
    public class MenuApi
    {
        private const int DeckCount = 5;
        private const int DeckCharacters = 3;

        private readonly Store store;
        private readonly Func<string> host;

        public MenuApi(Store store, Func<string> host)
        {
            this.store = store;
            this.host = host;
        }

        public void Register(Dictionary<string, Func<JObject, JObject>> routes)
        {
            routes["/api/get_resource"] = Resource;
            routes["/api/get_costume_url"] = CostumeUrl;
            routes["/api/set_deck"] = SetDeck;
        }

        /// <summary>The versions of the story_cv, story_se, bg, characterlist and character_appear zips.</summary>
        private JObject Resource(JObject request)
        {
            return new JObject { ["resource_datas"] = store.State["resources"] };
        }

        /// <summary>
        /// Where the Live2D zip of a costume lies (costume_type 1: character, 2: mascot): live2d/NAME_CC.zip,
        /// holding NAME/NAME_CC_model.json and its files, to unzip under persistentDataPath/live2d.
        /// </summary>
        private JObject CostumeUrl(JObject request)
        {
            int characterId = Store.Int(request, "character_id");
            int clothesId = Store.Int(request, "clothes_id");
            JObject costume;
            string name;
            if (Store.Int(request, "costume_type") == 2)
            {
                costume = store.Rows("mst_mascot_costume").FirstOrDefault(c =>
                    Store.Int(c, "mascot_character_id") == characterId && Store.Int(c, "mascot_clothes_id") == clothesId);
                name = Store.Str(costume, "live2d_name");
            }
            else
            {
                costume = store.Rows("mst_costume").FirstOrDefault(c =>
                    Store.Int(c, "character_id") == characterId && Store.Int(c, "clothes_id") == clothesId);
                name = Store.Str(store.CharacterMaster(characterId), "live2d_name");
            }
            if (costume == null || name == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            return new JObject
            {
                ["character_id"] = characterId,
                ["clothes_id"] = clothesId,
                ["version"] = costume["version"],
                ["url"] = host() + "/live2d/" + name + "_" + clothesId.ToString("D2") + ".zip",
            };
        }

        /// <summary>Saves deck deck_no (1-5) as character_ids in positions 1-3, 0 for an empty place.</summary>
        private JObject SetDeck(JObject request)
        {
            int deckNo = Store.Int(request, "deck_no");
            List<int> ids = (Store.Get(request, "character_ids") as JArray ?? new JArray()).Select(t => (int)t).ToList();
            List<int> placed = ids.Where(id => id != 0).ToList();
            if (deckNo < 1 || deckNo > DeckCount || ids.Count > DeckCharacters || placed.Distinct().Count() < placed.Count)
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            if (placed.Any(id => store.Character(id) == null))
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            foreach (JObject old in store.Rows("decks").Where(d => Store.Int(d, "deck_no") == deckNo).ToList())
            {
                old.Remove();
            }
            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] != 0)
                {
                    store.List("decks").Add(new JObject
                    {
                        ["user_deck_id"] = store.NextId(),
                        ["deck_no"] = deckNo,
                        ["character_id"] = ids[i],
                        ["position"] = i + 1,
                        ["organization_no"] = 1,
                    });
                }
            }
            return new JObject { ["gmd_user_deck"] = new JArray(store.Rows("decks").Select(store.UserDeckView)) };
        }
    }
}
