// Stand-in for the game's server/CDN (the real one cannot be had here): the blank files it serves.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// Blank placeholders for the CDN: zips made in memory, silent WAVs for sound and music, a 1x1
    /// PNG for pictures, and a few bytes for anything else (asset bundles).
    /// </summary>
    public static class Placeholders
    {
        private static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

        /// <summary>The file for a GET of this path. A music file lasts as long as its charts need.</summary>
        public static byte[] File(string path, Store store)
        {
            string name = Path.GetFileName(path);
            string ext = Path.GetExtension(name).ToLowerInvariant();
            if (ext == ".zip")
            {
                return Zip(name, path.Contains("live2d") || path.Contains("costume"), store);
            }
            if (IsSound(ext) || path.Contains("/music/"))
            {
                return Wav(store.MusicSeconds(name));
            }
            if (ext == ".png")
            {
                return Png;
            }
            return Encoding.ASCII.GetBytes("blank " + name);
        }

        private static bool IsSound(string ext)
        {
            return ext == ".wav" || ext == ".ogg" || ext == ".mp3";
        }

        /// <summary>A PCM WAV of silence: 44-byte header, 8 kHz, mono, 8-bit.</summary>
        public static byte[] Wav(double seconds)
        {
            int samples = (int)(8000 * seconds);
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            w.Write(36 + samples);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16);
            w.Write((short)1);    // PCM
            w.Write((short)1);    // mono
            w.Write(8000);        // sample rate
            w.Write(8000);        // bytes per second
            w.Write((short)1);    // block align
            w.Write((short)8);    // bits per sample
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(samples);
            byte[] silence = new byte[samples];
            Array.Fill(silence, (byte)0x80);
            w.Write(silence);
            w.Flush();
            return stream.ToArray();
        }

        /// <summary>
        /// A zip holding one folder named after the file less ".zip" and any "_NN" version suffix
        /// (akari_01.zip holds akari/, bg_3.zip holds bg/), as the client unzips it beside the others.
        /// A Live2D zip holds a model, the home lines' voices (sounds/voice_file_name, where the 2D
        /// characters play them) and a playable character's stage voices
        /// (sounds/msg_NN_{t|l|d}_023..029.mp3, NN its character id, where the rhythm scene plays them
        /// on a clear or a failure); any other one a blank file.
        /// </summary>
        public static byte[] Zip(string fileName, bool live2d, Store store)
        {
            string stem = Path.GetFileNameWithoutExtension(fileName);
            string folder = Regex.Replace(stem, @"_\d+$", "");
            MemoryStream stream = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                if (live2d)
                {
                    AddModel(zip, folder, stem);
                    foreach (JToken line in store.State["home_messages"])
                    {
                        Add(zip, folder + "/sounds/" + line["voice_file_name"], Wav(1));
                    }
                    JObject character = store.Rows("mst_character").FirstOrDefault(c => Store.Str(c, "live2d_name") == folder);
                    for (int pattern = 23; character != null && pattern <= 29; pattern++)
                    {
                        foreach (string friendship in new[] { "t", "l", "d" })
                        {
                            Add(zip, folder + "/sounds/msg_" + Store.Int(character, "character_id").ToString("D2") + "_" + friendship + "_" + pattern.ToString("D3") + ".mp3", Wav(1));
                        }
                    }
                }
                else if (folder.StartsWith("story"))
                {
                    Add(zip, folder + "/" + folder + "_001.mp3", Wav(1));
                }
                else
                {
                    Add(zip, folder + "/" + folder + "_001.png", Png);
                }
            }
            return stream.ToArray();
        }

        /// <summary>
        /// A Live2D model as LAppModel reads it: folder/stem_model.json naming the model (".bytes"
        /// added by the client; the stand-in runtime's JSON with the head and body rectangles of the
        /// hit areas), one texture (".png" added), motions per group (".bytes" added) with sound and
        /// text, two expressions, physics and pose; each other named file a blank placeholder.
        /// Each group holds as many motions as the numbers LAppModel picks for it: idle 0-7 (the
        /// mascot's moods), login 0-7 (time periods, 7 after more than a day), wait_execute 0-17,
        /// tap_body 0-16; flick_head and shake pick among what there is.
        /// </summary>
        private static void AddModel(ZipArchive zip, string folder, string stem)
        {
            JObject motions = new JObject();
            foreach (var (group, count) in new[] { ("idle", 8), ("login", 8), ("wait_execute", 18), ("tap_body", 17), ("flick_head", 1), ("shake", 1) })
            {
                JArray list = new JArray();
                for (int i = 0; i < count; i++)
                {
                    string no = group + "_" + i.ToString("D2");
                    JObject motion = new JObject { ["file"] = "motions/" + no + ".mtn", ["fade_in"] = 500, ["fade_out"] = 500 };
                    if (group != "idle")
                    {
                        motion["sound"] = "sounds/" + no + ".mp3";
                        motion["text"] = "Stand-in line: " + group + " " + i;
                        Add(zip, folder + "/sounds/" + no + ".mp3", Wav(1));
                    }
                    list.Add(motion);
                    Add(zip, folder + "/motions/" + no + ".mtn.bytes", Encoding.ASCII.GetBytes("# Live2D Animator Motion Data\n$fps=30\n"));
                }
                motions[group] = list;
            }
            JObject model = new JObject
            {
                ["model"] = stem + ".moc",
                ["textures"] = new JArray(stem + ".1024/texture_00"),
                ["motions"] = motions,
                ["expressions"] = new JArray(
                    new JObject { ["name"] = "f01", ["file"] = "expressions/f01.exp.json" },
                    new JObject { ["name"] = "f02", ["file"] = "expressions/f02.exp.json" }),
                ["physics"] = stem + ".physics.json",
                ["pose"] = stem + ".pose.json",
                ["init_param"] = new JArray(),
                ["init_parts_visible"] = new JArray(),
                ["hit_areas"] = new JArray(
                    new JObject { ["name"] = "head", ["id"] = "D_REF.HEAD" },
                    new JObject { ["name"] = "body", ["id"] = "D_REF.BODY" }),
            };
            Add(zip, folder + "/" + stem + "_model.json", Encoding.UTF8.GetBytes(model.ToString()));
            Add(zip, folder + "/" + stem + ".moc.bytes", Encoding.ASCII.GetBytes(
                "{\"canvas\":[1000,1000],\"draw\":{\"D_REF.HEAD\":[300,0,700,300],\"D_REF.BODY\":[200,300,800,1000]}}"));
            Add(zip, folder + "/" + stem + ".1024/texture_00.png", Png);
            Add(zip, folder + "/expressions/f01.exp.json", Encoding.ASCII.GetBytes("{}"));
            Add(zip, folder + "/expressions/f02.exp.json", Encoding.ASCII.GetBytes("{}"));
            Add(zip, folder + "/" + stem + ".physics.json", Encoding.ASCII.GetBytes("{}"));
            Add(zip, folder + "/" + stem + ".pose.json", Encoding.ASCII.GetBytes("{}"));
        }

        private static void Add(ZipArchive zip, string entryName, byte[] data)
        {
            using (Stream s = zip.CreateEntry(entryName).Open())
            {
                s.Write(data, 0, data.Length);
            }
        }
    }
}
