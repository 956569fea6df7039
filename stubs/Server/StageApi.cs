// Stand-in for the game's server/CDN (the real one cannot be had here).
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class StageApi
    {
        private readonly Store store;

        public StageApi(Store store)
        {
            this.store = store;
        }

        public void Register(Dictionary<string, Func<JObject, JObject>> routes)
        {
        }
    }
}
