// Stand-in for the game's server/CDN (the real one cannot be had here).
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class MenuApi
    {
        private readonly Store store;

        public MenuApi(Store store)
        {
            this.store = store;
        }

        public void Register(Dictionary<string, Func<JObject, JObject>> routes)
        {
        }
    }
}
