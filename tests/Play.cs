using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DxLibDLL;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace stg_unite.Tests
{
    /// <summary>
    /// Drives the game's own loops with pad states fed a frame at a time through the DX stand-in,
    /// and reads GAME's private state by reflection.
    /// </summary>
    static class Play
    {
        public const int DOWN = 1, LEFT = 2, RIGHT = 4, UP = 8, Z = 0x10, X = 0x20, C = 0x40, A = 0x80, S = 0x100, SPACE = 0x2000;
        public const int EVENT = 1, PLAY = 2, PAUSE = 3, CLEAR = 4, OVER = 9;
        const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        static bool loaded;

        /// <summary>Loads the game once from the output folder, as Main does, with an empty feed.</summary>
        public static int Load()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            DX.FeedPad();
            int result = (int)Call("GAMELoad");
            loaded = true;
            return result;
        }

        /// <summary>A new stage on a difficulty, as Main starts one: ActInit, then the opening event.</summary>
        public static void Stage(int difficulty)
        {
            if (!loaded) Load();
            GAME.kcキーコンフィグ.Reset();
            GAME.i難易度 = difficulty;
            Set("iステージ数", 1);
            Set("i入力", 0);
            Assert.Equal(0, (int)Call("ActInit"));
        }

        /// <summary>A new stage already past its opening event.</summary>
        public static void Playing(int difficulty)
        {
            Stage(difficulty);
            Set("iゲーム状態", PLAY);
        }

        public static int[] Hold(int frames, int bits = 0) { return Enumerable.Repeat(bits, frames).ToArray(); }
        public static int[] Tap(int bits) { return new[] { bits, 0 }; }
        /// <summary>The bits pressed every other frame, for frames frames.</summary>
        public static int[] Mash(int frames, int bits) { return Enumerable.Range(0, frames).Select(i => i % 2 == 0 ? bits : 0).ToArray(); }

        /// <summary>Feeds the frames and runs a loop of GAME until it returns (-1 once the feed runs out).</summary>
        public static int Run(string loop, params int[][] frames)
        {
            DX.FeedPad(frames.SelectMany(f => f).ToArray());
            return (int)Call(loop);
        }

        public static int Act(params int[][] frames) { return Run("ActMain", frames); }

        public static object Call(string name, params object[] args)
        {
            return typeof(GAME).GetMethod(name, ALL).Invoke(null, args);
        }

        public static T Get<T>(string name) { return (T)typeof(GAME).GetField(name, ALL).GetValue(null); }
        public static void Set(string name, object value) { typeof(GAME).GetField(name, ALL).SetValue(null, value); }
        public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, ALL).GetValue(o); }
        public static void SetField(object o, string name, object value) { o.GetType().GetField(name, ALL).SetValue(o, value); }

        /// <summary>The live enemies.</summary>
        public static List<ENEMY> Enemies() { return GAME.en敵.Where(e => e.GetValidFlag() == 1).ToList(); }

        /// <summary>The rows of the stage roll as ActInit read them.</summary>
        public static Array Roll() { return Get<Array>("rlロール"); }
    }
}
