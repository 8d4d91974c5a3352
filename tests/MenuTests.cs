/*
 * Checks the start-up load and the title and key-config menus by feeding pad frames through
 * DX.FeedPad and running GAME's own loops with Play.Run, reading GAME's private fields by
 * reflection. Each test calls Load first, which runs GAMELoad with an empty feed. The menu tests
 * reset the key config and clear i入力 so that no held bits carry over from an earlier run. The
 * key-config test writes data\KeyConfig.csv and deletes it at the end.
 */
using System.IO;
using System.Linq;
using Xunit;
using static stg_unite.Tests.Play;

namespace stg_unite.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartLoadsEveryTableAndImage()
        {
            Assert.Equal(0, Load());

            Assert.NotEqual(-1, Get<int[]>("i汎用ＧＨ")[GAME.IＧＨ汎＿タイトル]);
            int[][] handles = { Get<int[]>("i汎用ＧＨ"), Get<int[]>("i背景ＧＨ"), Get<int[]>("iＰ表情ＧＨ"), Get<int[]>("i数字ＧＨ"), GAME.iダメージＧＨ };
            // How many leading handles of each array in handles are checked, taken pairwise by
            // index.
            int[] counts = { 8, 4, 3, 10, 10 };
            for (int i = 0; i < handles.Length; i++)
                for (int j = 0; j < counts[i]; j++) Assert.NotEqual(-1, handles[i][j]);
            foreach (int[,] grid in new[] { Get<int[,]>("iプレイヤーＧＨ"), GAME.iＰ弾ＧＨ, GAME.i爆発ＧＨ })
                foreach (int handle in grid) Assert.NotEqual(-1, handle);
            for (int i = 0; i < 9; i++) Assert.NotEqual(-1, GAME.i敵ＧＨ[i, 0]);
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < 2; j++) {
                    Assert.NotEqual(-1, GAME.iＥ弾ＧＨ[i, j]);
                    Assert.NotEqual(-1, GAME.iＥＣ弾ＧＨ[i, j]);
                }

            // Every table was read: the last of each.
            Assert.Equal("キャプチャ", GAME.pbtＰ弾タイプ[2].s名称);
            Assert.Equal("月形宇宙船", GAME.etＥタイプ[11].s名称);
            Assert.Equal(360, GAME.emtＥ移動タイプ[13].i最大カウンタ);
            Assert.Equal(6, GAME.ebtＥ弾タイプ[1].i実半径);
            Assert.Equal(400, GAME.estＥ弾幕タイプ[8].i最大カウンタ);
        }

        [Fact]
        public void TitleMovesCursorAndDifficultyWithWrapping()
        {
            Load();
            GAME.kcキーコンフィグ.Reset();
            Set("i入力", 0);

            GAME.i難易度 = 1;
            // Tap gives one pressed frame and then a released one, so each press in the list is a
            // fresh edge.
            Assert.Equal(1, Run("TitleMain", Tap(RIGHT), Tap(DOWN), Tap(Z)));
            Assert.Equal(2, GAME.i難易度);

            // Up from the first row wraps to 終了, left from ＥＡＳＹ to ＨＡＲＤ.
            GAME.i難易度 = 0;
            Assert.Equal(2, Run("TitleMain", Tap(UP), Tap(LEFT), Tap(Z)));
            Assert.Equal(2, GAME.i難易度);

            // Esc (the feed running out) quits.
            Assert.Equal(-1, Run("TitleMain", Hold(3)));
        }

        [Fact]
        public void KeyConfigSavesKeysThatLoadAtNextStartAndResets()
        {
            Load();
            string file = Path.Combine("data", "KeyConfig.csv");
            KEYCONFIG kc = GAME.kcキーコンフィグ;
            try {
                kc.Reset();
                Set("i入力", 0);
                // Row 1 (ショット) takes S (button 5); the down presses that reach each row are
                // refused there; 戻る saves.
                int[][] frames = { Tap(DOWN), Tap(S), Tap(DOWN), Tap(DOWN), Tap(DOWN), Tap(DOWN), Tap(DOWN), Tap(DOWN), Tap(Z) };
                Assert.Equal(0, Run("KeyConfigMain", frames));
                // GetButtonNo turns each bit back into a button number: S is 0x100, which is 0x10
                // << 4, so button 5.
                Assert.Equal(new[] { 1, 5, 2, 3, 4, 10 }, new[] { 0, 1, 2, 3, 4, 5 }.Select(kc.GetButtonNo));

                KEYCONFIG next = new KEYCONFIG();
                // A new KEYCONFIG starts on the defaults, so the values checked below can only
                // have come from the saved file.
                Assert.Equal(0, next.init());
                Assert.Equal(S, next.iキー[1]);
                Assert.Equal(Z, next.iキー[0]);

                // 初期状態に戻す (up twice wraps to it), then 戻る saves the defaults.
                Assert.Equal(0, Run("KeyConfigMain", Tap(UP), Tap(UP), Tap(Z), Tap(DOWN), Tap(Z)));
                Assert.Equal(Z, kc.iキー[1]);
                Assert.Equal(0, next.init());
                // Rows 0 and 1 both default to button 1, as I初期ボタン番号 lists them.
                Assert.Equal(new[] { 1, 1, 2, 3, 4, 10 }, new[] { 0, 1, 2, 3, 4, 5 }.Select(next.GetButtonNo));
            } finally {
                // With the file gone, later init calls find no saved file and keep the defaults.
                File.Delete(file);
            }
        }
    }
}
