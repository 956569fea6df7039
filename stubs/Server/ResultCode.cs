// Stand-in for the game's server/CDN (the real one cannot be had here): the result codes it answers.
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>The body's "result": 0 is success, anything else a refusal that leaves the state as it was.</summary>
    public static class ResultCode
    {
        public const int Ok = 0;
        /// <summary>Unknown or not owned: card, character, costume, organization, music, stage, play, ranking.</summary>
        public const int NotFound = 1;
        /// <summary>Not enough gold, stones, stamina or items.</summary>
        public const int NotEnough = 2;
        /// <summary>The card is locked (sell, integrate's material).</summary>
        public const int Locked = 3;
        /// <summary>At the limit: max level, cap break or skill level, no evolution, or a request that makes no sense.</summary>
        public const int Limit = 4;
        /// <summary>Data transfer: unknown code or wrong password.</summary>
        public const int TransferRefused = 5;

        /// <summary>The fields of a refused request: the result and the message the player is shown.</summary>
        public static JObject Fail(int code)
        {
            return new JObject { ["result"] = code, ["error_message"] = "エラーが発生しました。(result=" + code + ")" };
        }

        /// <summary>A refusal that the asking screen handles itself: the result alone.</summary>
        public static JObject Refuse(int code)
        {
            return new JObject { ["result"] = code };
        }
    }
}
