// Stand-in for the game's server/CDN (the real one cannot be had here): the card APIs.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>The paths of cards.md: evolution check and evolution, integrate, cap break, lock, pertinent data, power-up, sale, skill-up.</summary>
    public class CardApi
    {
        private readonly Store store;

        public CardApi(Store store)
        {
            this.store = store;
        }

        public void Register(Dictionary<string, Func<JObject, JObject>> routes)
        {
            routes["/api/get_card_evolution"] = EvolutionCheck;
            routes["/api/set_card_evolution"] = Evolution;
            routes["/api/set_card_integrate"] = Integrate;
            routes["/api/set_card_cap_break"] = CapBreak;
            routes["/api/set_card_lock"] = Lock;
            routes["/api/get_card_pertinent"] = Pertinent;
            routes["/api/set_card_powerup"] = PowerUp;
            routes["/api/set_card_sell"] = Sell;
            routes["/api/set_card_skillup"] = SkillUp;
        }

        /// <summary>The card as it would be after evolving (its master's evolution_m_card_id), without changing it.</summary>
        private JObject EvolutionCheck(JObject request)
        {
            JObject card = store.Card(Store.Int(request, "card_id"));
            if (card == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            int target = Store.Int(store.CardMaster(Store.Int(card, "m_card_id")), "evolution_m_card_id");
            if (target == 0)
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            JObject evolved = (JObject)card.DeepClone();
            evolved["m_card_id"] = target;
            return new JObject
            {
                ["evolution_result"] = new JObject
                {
                    ["before_card"] = store.CardView(card),
                    ["after_card"] = store.CardView(evolved),
                },
                ["asset_data"] = new JArray(store.CardAssets(Store.Int(card, "card_id"))),
            };
        }

        /// <summary>Evolves the card for its master's evolution_gold; answers the power of its deck slot before and after.</summary>
        private JObject Evolution(JObject request)
        {
            JObject card = store.Card(Store.Int(request, "card_id"));
            if (card == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            JObject master = store.CardMaster(Store.Int(card, "m_card_id"));
            if (Store.Int(master, "evolution_m_card_id") == 0)
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            if (!store.TakeGold(Store.Int(master, "evolution_gold")))
            {
                return ResultCode.Fail(ResultCode.NotEnough);
            }
            JObject deck = DeckHolding(Store.Int(card, "card_id"));
            JObject before = deck == null ? null : store.DeckView(deck);
            card["m_card_id"] = master["evolution_m_card_id"];
            return new JObject
            {
                ["evolution_result"] = new JObject
                {
                    ["deck_data"] = before,
                    ["after_deck_data"] = deck == null ? null : store.DeckView(deck),
                    ["insert_character"] = new JArray(),
                },
            };
        }

        private JObject DeckHolding(int cardId)
        {
            return store.Rows("decks").FirstOrDefault(d => store.OrganizationCards(
                store.Organization(Store.Int(d, "character_id"), Store.Int(d, "organization_no"))).Any(c => Store.Int(c, "card_id") == cardId));
        }

        /// <summary>Merges a copy of the same card (the sub card, unlocked) into the main card.</summary>
        private JObject Integrate(JObject request)
        {
            JObject info = Store.Get(request, "card_integrate_info") as JObject;
            JObject main = store.Card(Store.Int(info, "main_card_id"));
            JObject sub = store.Card(Store.Int(info, "sub_card_id"));
            if (main == null || sub == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            if (main == sub || Store.Int(main, "m_card_id") != Store.Int(sub, "m_card_id"))
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            if (Store.Int(sub, "lock_flg") != 0)
            {
                return ResultCode.Fail(ResultCode.Locked);
            }
            JObject subView = store.CardView(sub);
            main["integrate"] = Store.Int(main, "integrate") + 1;
            store.RemoveCard(Store.Int(sub, "card_id"));
            return new JObject
            {
                ["card_integrate_info"] = new JObject
                {
                    ["item"] = null,
                    ["main_card"] = store.CardView(main),
                    ["sub_card"] = subView,
                },
            };
        }

        /// <summary>One more cap break (five more levels), up to the rank's max_cap_break_num.</summary>
        private JObject CapBreak(JObject request)
        {
            JObject card = store.Card(Store.Int(request, "card_id"));
            if (card == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            if (Store.Int(card, "cap_break") >= store.MaxCapBreak(card))
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            card["cap_break"] = Store.Int(card, "cap_break") + 1;
            return new JObject { ["cap_break_result"] = store.CardView(card) };
        }

        private JObject Lock(JObject request)
        {
            List<JObject> infos = (Store.Get(request, "card_lock_info") as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (infos.Count == 0 || infos.Any(i => Store.Int(i, "lock_flg") != 0 && Store.Int(i, "lock_flg") != 1))
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            if (infos.Any(i => store.Card(Store.Int(i, "card_id")) == null))
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            foreach (JObject info in infos)
            {
                store.Card(Store.Int(info, "card_id"))["lock_flg"] = Store.Int(info, "lock_flg");
            }
            return new JObject();
        }

        private JObject Pertinent(JObject request)
        {
            return new JObject
            {
                ["card_pertinent_info"] = new JObject
                {
                    ["mst_card_level"] = store.State["mst_card_level"],
                    ["mst_card_cap_break"] = store.State["mst_card_cap_break"],
                    ["mst_card_sell"] = store.State["mst_card_sell"],
                },
                ["asset_data"] = store.Assets(),
            };
        }

        /// <summary>Raises the card card_powerup_flg levels (fewer at its max level) for powerup_gold a level.</summary>
        private JObject PowerUp(JObject request)
        {
            JObject info = Store.Get(request, "card_powerup_info") as JObject;
            JObject card = store.Card(Store.Int(info, "card_id"));
            if (card == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            int levels = Math.Min(Store.Int(info, "card_powerup_flg"), store.MaxLevel(card) - Store.Int(card, "level"));
            if (levels < 1)
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            if (!store.TakeGold(levels * (int)store.State["powerup_gold"]))
            {
                return ResultCode.Fail(ResultCode.NotEnough);
            }
            card["level"] = Store.Int(card, "level") + levels;
            return new JObject
            {
                ["card_powerup_data"] = new JObject
                {
                    ["card"] = store.CardView(card),
                    ["user"] = store.UserView(),
                },
                ["character_organization"] = new JArray(store.Rows("organizations")
                    .Where(o => o["set_card"].Any(s => Store.Int((JObject)s, "card_id") == Store.Int(card, "card_id")))),
            };
        }

        /// <summary>
        /// Sells owned, unlocked cards for their rank's card_sell_price; a refusal goes to the sell screen. gold is the gold earned;
        /// card_sell_cnt times card_sell_price (the mean price) gives it too when the prices agree.
        /// </summary>
        private JObject Sell(JObject request)
        {
            List<int> ids = (Store.Get(request, "card_sell_info") as JArray ?? new JArray()).Select(t => (int)t).ToList();
            if (ids.Count == 0 || ids.Distinct().Count() < ids.Count)
            {
                return ResultCode.Refuse(ResultCode.Limit);
            }
            List<JObject> cards = ids.Select(store.Card).ToList();
            if (cards.Any(c => c == null))
            {
                return ResultCode.Refuse(ResultCode.NotFound);
            }
            if (cards.Any(c => Store.Int(c, "lock_flg") != 0))
            {
                return ResultCode.Refuse(ResultCode.Locked);
            }
            int gold = cards.Sum(c => Store.Int(store.Find("mst_card_sell", "card_rank", Store.Int(store.CardView(c), "card_rank")), "card_sell_price"));
            ids.ForEach(store.RemoveCard);
            store.User["gold"] = Store.Int(store.User, "gold") + gold;
            return new JObject
            {
                ["gold"] = gold,
                ["card_sell_cnt"] = ids.Count,
                ["card_sell_price"] = gold / ids.Count,
            };
        }

        /// <summary>One more skill level for one skill-up item (skillup_item_id), up to max_skill_level.</summary>
        private JObject SkillUp(JObject request)
        {
            JObject info = Store.Get(request, "card_skillup_info") as JObject;
            JObject card = store.Card(Store.Int(info, "card_id"));
            if (card == null)
            {
                return ResultCode.Fail(ResultCode.NotFound);
            }
            if (Store.Int(card, "skill_level") >= (int)store.State["max_skill_level"])
            {
                return ResultCode.Fail(ResultCode.Limit);
            }
            int itemId = (int)store.State["skillup_item_id"];
            if (Store.Int(store.ItemView(itemId), "num") < 1)
            {
                return ResultCode.Fail(ResultCode.NotEnough);
            }
            store.AddItem(itemId, -1);
            card["skill_level"] = Store.Int(card, "skill_level") + 1;
            return new JObject
            {
                ["card_skillup_data"] = new JObject
                {
                    ["card"] = store.CardView(card),
                    ["item"] = store.ItemView(itemId),
                },
            };
        }
    }
}
