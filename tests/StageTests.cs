/*
 * Exercises the game through the helpers imported from Play. Stage and Playing set up a run, Act
 * feeds sequences of Tap, Hold and Mash inputs and returns a value that the tests compare with -1,
 * 0 or 1, and Get, Set, Field, SetField and Call reach the game's named members. GAME is also read
 * and written directly to place enemies, bullets and roll positions before the next Act. The tests
 * cover the text events, movement and weapons, capture, explosions, the enemy roll, the boss, game
 * over, pause and sound. Tests with several sections call Playing or Stage again at the start of
 * each one.
 */
using System;
using System.Linq;
using DxLibDLL;
using Xunit;
using static stg_unite.Tests.Play;

namespace stg_unite.Tests
{
    public class StageTests
    {
        /// <summary>
        /// Reads the string-array field named sテキストバッファ through Get. The event tests index its rows
        /// to check what has been typed so far.
        /// </summary>
        static string[] Text() { return Get<string[]>("sテキストバッファ"); }

        [Fact]
        public void OpeningEventTypesTextWaitsAtBAndGivesWayToPlay()
        {
            Stage(1);
            // Act returns -1 here, which is the value the later tests get from Act while play
            // simply continues.
            Assert.Equal(-1, Act(Hold(100)));
            Assert.Equal("新しい音を求めて、宇宙までやってきました", Text()[0]);
            Assert.True(Get<bool>("bキーウェイトフラグ"));
            Assert.Equal(EVENT, Get<int>("iゲーム状態"));

            // Face 1, a new row, a row ended by an entry with no mark, and the next wait.
            Act(Tap(Z), Hold(300));
            Assert.Equal(1, Get<int>("iイベントＣタイプ"));
            Assert.Equal("音のない世界に新しい音があるかもしれない、なんて、", Text()[1]);
            Assert.Equal("ちょっとロマンティックな気がしませんか？", Text()[2]);
            Assert.True(Get<bool>("bキーウェイトフラグ"));

            // The first Tap(Z) passes the current wait, and the second one ends the event, so the
            // state is PLAY again and Ｃタイプ is back to 0.
            Act(Tap(Z), Hold(100), Tap(Z), Hold(5));
            Assert.Equal(PLAY, Get<int>("iゲーム状態"));
            Assert.Equal(0, Get<int>("iイベントＣタイプ"));
        }

        [Fact]
        public void EventWrapsLongRowsAndClearsTheWindowAtC()
        {
            Stage(1);
            // Picks event 1 directly and starts it with EventInit, so the opening event does not
            // have to be played through first.
            Set("iイベント番号", 1);
            Call("EventInit");
            Act(Hold(200), Tap(Z), Hold(200));
            Assert.Equal("……なんだか不自然に隕石が多いですね", Text()[0]);
            // Wrapping splits the sentence after 25 characters: the first 25 go on row 1 and the
            // remaining 9 move to row 2.
            Assert.Equal("これらの隕石が地球に落ちたら、大変なことになってし", Text()[1]);
            Assert.Equal("まうかもしれません", Text()[2]);

            Act(Tap(Z), Hold(200), Tap(Z), Hold(200));
            // After the clear, only the new row has text, and the buffer still has five rows, with
            // the other four empty.
            Assert.Equal(new[] { "…………よし、決心しました！", "", "", "", "" }, Text());

            Act(Tap(Z), Hold(200), Tap(Z), Hold(5));
            Assert.Equal(PLAY, Get<int>("iゲーム状態"));
        }

        [Fact]
        public void PlayerMovesFiresAndScoresAKill()
        {
            Playing(1);
            // Enemy type 0 is placed at (300, 300), so the score expected below is exactly that
            // type's iスコア for a single kill.
            GAME.EnemyAdd(300, 300, 0);
            Act(Hold(60, Z));
            Assert.Equal(1, GAME.iＰ撃破数);
            Assert.Equal(GAME.etＥタイプ[0].iスコア, Get<int>("iスコア"));
            Assert.True(Get<int>("iハイスコア") >= Get<int>("iスコア"));

            Act(Hold(10, LEFT));
            // Ten frames to the left give 260, so the expected move is 4 per frame from an X of
            // 300.
            Assert.Equal(260, Get<double>("dＰＸ"));

            // The laser fires two beams at once.
            Act(Tap(X));
            Assert.Equal(2, Get<int[]>("iＰ弾使用数")[1]);
        }

        [Fact]
        public void MovesSlowDiagonallyAndStayInTheField()
        {
            Playing(1);
            Act(Hold(10, LEFT | A));
            // With A held, the same ten frames to the left move X by only 12.
            Assert.Equal(288, Get<double>("dＰＸ"), 6);

            Act(Hold(10, UP | RIGHT));
            // A diagonal keeps the total length of 40 over ten frames, so each axis moves 40/√2 ≈
            // 28.28. X goes up from 288 and Y goes down from 550.
            Assert.Equal(288 + 40 / Math.Sqrt(2), Get<double>("dＰＸ"), 6);
            Assert.Equal(550 - 40 / Math.Sqrt(2), Get<double>("dＰＹ"), 6);

            Act(Hold(200, RIGHT));
            // With 200 frames to the right, the player is held in a range from 564 (600 - 32 - 4)
            // to 568 (600 - 32).
            Assert.InRange(Get<double>("dＰＸ"), 600 - 32 - 4, 600 - 32);
        }

        [Fact]
        public void WeaponsKeepTheirFireLimitsAndEnergyCostByDifficulty()
        {
            // Held fire waits i最大カウンタ frames between shots.
            Playing(1);
            Act(Hold(30, Z));
            // Integer division is used here. For example, with i最大カウンタ = 10, thirty held frames
            // fire 3 shots.
            Assert.Equal(30 / GAME.pbtＰ弾タイプ[0].i最大カウンタ, Get<int[]>("iＰ弾使用数")[0]);

            // At most i最大数 capture shots fly, each costing its energy on NORMAL.
            Playing(1);
            Act(Tap(C), Tap(C), Tap(C));
            Assert.Equal(GAME.pbtＰ弾タイプ[2].i最大数, Get<int[]>("iＰ弾使用数")[2]);
            // Three taps are made, but the expected energy takes off only two shots' cost and then
            // adds 12 back.
            Assert.Equal(1000 - 2 * GAME.pbtＰ弾タイプ[2].iエネルギー + 6 * 2, Get<int>("iＰＥＮ"));

            Playing(0);
            Act(Tap(C));
            // With Playing(0), firing shot type 2 leaves the energy at its full 1000.
            Assert.Equal(1000, Get<int>("iＰＥＮ"));

            Stage(2);
            Assert.Equal(66, Get<int>("iＰＨＰ"));
        }

        [Fact]
        public void CapturedEnemyUnitesInItsCellAbsorbsBulletsAndFreesTheCellWhenDestroyed()
        {
            Playing(0);
            GAME.bロールフラグ = false;
            // EnemyAdd returns the slot index, which is then used to read the same enemy back from
            // en敵.
            int n = GAME.EnemyAdd(300, 300, 2);
            Act(Tap(C), Hold(150));
            ENEMY ally = GAME.en敵[n];
            Assert.Equal(GAME.IＥ状態＿ユナイト, ally.GetState());
            Assert.Equal(1, GAME.iＰキャプチャ数);
            Assert.Equal(1, GAME.cpキャプチャ[0].i使用中フラグ);
            // The captured enemy sits on a 64-pixel grid around (300, 550). For example, cell (-1,
            // 0) places it at (236, 550).
            Assert.Equal(300 + GAME.cpキャプチャ[0].iＸ * 64, ally.GetX());
            Assert.Equal(550 + GAME.cpキャプチャ[0].iＹ * 64, ally.GetY());

            // An enemy bullet on the ally is absorbed and hurts it once: gone, it hits no more
            // when the ally's invincibility ends.
            Func<ESHOT> shoot = () => {
                ESHOT b = GAME.es弾.First(e => e.GetValidFlag() == 0);
                b.Init(ally.GetX(), ally.GetY(), 0, 0, 0, 1000, GAME.en敵.Length - 1, -1);
                // Init is called on the pool entry directly, so the bullet count is raised here to
                // match the slot that was just used.
                GAME.iＥ弾使用数++;
                return b;
            };
            ESHOT bullet = shoot();
            Act(Hold(1));
            Assert.Equal(0, bullet.GetValidFlag());
            // The ally's type HP minus the attack of bullet type 0, taken once.
            int hp = GAME.etＥタイプ[2].iＨＰ - GAME.ebtＥ弾タイプ[0].i攻撃力;
            Assert.Equal(hp, ally.GetHP());
            Act(Hold(GAME.IＥ最大無敵カウンタ + 1));
            Assert.Equal(hp, ally.GetHP());

            // Each round waits IＥ最大無敵カウンタ + 1 frames so the next bullet can hurt the ally. The cap
            // of 20 stops the loop if the ally never dies.
            for (int i = 0; i < 20 && ally.GetValidFlag() == 1; i++) {
                shoot();
                Act(Hold(GAME.IＥ最大無敵カウンタ + 1));
            }
            Assert.Equal(0, ally.GetValidFlag());
            Assert.Equal(0, GAME.cpキャプチャ[0].i使用中フラグ);

            // Homing shots aim at the farthest live enemy, not at a freed slot before it.
            int gone = GAME.EnemyAdd(0, 0, 2);
            GAME.EnemyAdd(300, 400, 2);
            int used = Get<int>("i敵使用数");
            // Delete updates the enemy count through ref, so the field is copied into a local and
            // written back afterwards.
            GAME.en敵[gone].Delete(ref used);
            Set("i敵使用数", used);
            // From (300, 100), the live enemy at (300, 400) lies at offset (0, 300), and Atan2 of
            // that offset is π/2. The freed slot at (0, 0) would give a different angle.
            Assert.Equal(Math.PI / 2, GAME.SearchEAngle(300, 100), 6);

            // An enemy shot down in the frame a capture shot reaches it is not captured.
            Playing(1);
            GAME.bロールフラグ = false;
            // With one HP left, the first hit kills the enemy in the same frame that the capture
            // shot arrives.
            SetField(GAME.en敵[GAME.EnemyAdd(300, 500, 0)], "iＨＰ", 1);
            Act(Tap(Z | C));
            Assert.Equal(1, GAME.iＰ撃破数);
            Assert.Equal(0, GAME.iＰキャプチャ数);
            Assert.Equal(0, GAME.cpキャプチャ[0].i使用中フラグ);
        }

        [Fact]
        public void KilledEnemyExplosionSpreadsAndFreesItsSlots()
        {
            Playing(1);
            GAME.EnemyAdd(300, 300, 0);
            // Fires one frame at a time, for at most 100 frames, until the kill is counted, so the
            // explosion timing below is measured from the kill frame.
            for (int i = 0; i < 100 && GAME.iＰ撃破数 == 0; i++) Act(Hold(1, Z));
            Assert.Equal(50, Get<int>("i爆発使用数"));

            // The kill frame moved them once; each frame from here moves some of them on.
            EXPLOSION[] pieces = Get<EXPLOSION[]>("ex爆発").Take(50).ToArray();
            // Packs X and Y into a single number, so one comparison notices movement on either
            // axis.
            Func<EXPLOSION, double> place = p => Field<double>(p, "dＸ") * 1000 + Field<double>(p, "dＹ");
            double[] before = pieces.Select(place).ToArray();
            Act(Hold(1));
            Assert.Contains(Enumerable.Range(0, 50), i => place(pieces[i]) != before[i]);

            // One frame plus (max - 3) frames plus one more makes max - 1 frames after the kill
            // frame. For a max of 40, the pieces last until 39 frames after the kill.
            Act(Hold(GAME.I爆発最大カウンタ[0] - 3));
            Assert.NotEqual(0, Get<int>("i爆発使用数"));
            Act(Hold(1));
            Assert.Equal(0, Get<int>("i爆発使用数"));
        }

        [Fact]
        public void RollAddsItsFirstEnemyInPlaceAndStartsItsEvents()
        {
            Stage(1);
            Array roll = Roll();
            object first = roll.GetValue(0);
            int second = Field<int>(first, "i秒");
            // Steps through every second up to the first row's i秒, with counts 0 to 59 in each,
            // and stops as soon as RolePlay adds an enemy.
            for (int s = 0; s <= second && Enemies().Count == 0; s++) {
                for (int c = 0; c < 60 && Enemies().Count == 0; c++) {
                    Set("i時間", s);
                    GAME.i時間カウンタ = c;
                    GAME.RolePlay();
                }
            }
            ENEMY enemy = Enemies().Single();
            Assert.Equal(Field<int>(first, "iタイプ"), enemy.GetMyType());
            Assert.Equal(Field<int>(first, "iＸ"), enemy.GetX());
            Assert.Equal(Field<int>(first, "iＹ"), enemy.GetY());

            for (int k = 0; k < roll.Length; k++) {
                object row = roll.GetValue(k);
                // Substring(4) drops the four characters of the prefix イベント and parses the rest,
                // so "イベント3" expects event 3.
                if (Field<string>(row, "sイベント").StartsWith("イベント")) {
                    // The previous RolePlay call left the game in EVENT, so PLAY is set again
                    // before each row is tried.
                    Set("iゲーム状態", PLAY);
                    Set("iロールＩＤＸ", k);
                    Set("i時間", Field<int>(row, "i秒"));
                    GAME.i時間カウンタ = Field<int>(row, "iカウント");
                    GAME.RolePlay();
                    Assert.Equal(EVENT, Get<int>("iゲーム状態"));
                    Assert.Equal(int.Parse(Field<string>(row, "sイベント").Substring(4)), Get<int>("iイベント番号"));
                }
            }
        }

        [Fact]
        public void BossShotDownLeadsToTheClearEventAndTheResult()
        {
            Playing(0);
            Array roll = Roll();
            int k = Enumerable.Range(0, roll.Length).First(i => Field<string>(roll.GetValue(i), "sイベント") == "ボス");
            Action toBoss = () => {
                Set("iロールＩＤＸ", k);
                Set("i時間", Field<int>(roll.GetValue(k), "i秒"));
                GAME.i時間カウンタ = Field<int>(roll.GetValue(k), "iカウント");
            };

            // With every enemy slot taken the boss is not added, as any other enemy, and play goes on.
            while (GAME.EnemyAdd(300, 100, 9) < GAME.en敵.Length) { }
            toBoss();
            Assert.Equal(-1, Act(Hold(2)));
            Assert.False(GAME.bボス戦フラグ);

            Playing(0);
            toBoss();
            Act(Hold(1));
            Assert.True(GAME.bボス戦フラグ);
            ENEMY boss = GAME.en敵[GAME.iボス番号];
            Assert.Equal("月形宇宙船", GAME.etＥタイプ[boss.GetMyType()].s名称);

            SetField(boss, "iＨＰ", 1);
            // Mashing for up to 3000 frames kills the boss at one HP and runs the clear event
            // through to the result, and Act returns 1.
            Assert.Equal(1, Act(Mash(3000, Z)));
            Assert.Equal(CLEAR, Get<int>("iゲーム状態"));
            Assert.Equal(1, GAME.iＰ撃破数);
            Assert.Empty(Enemies());
            Assert.Contains("新しい音を探しに行きましょう！！", Text());
        }

        [Fact]
        public void HpRunOutLeadsThroughTheGameOverEventToRetryOrTitle()
        {
            Playing(1);
            Set("iＰＨＰ", 10);
            // Enemy type 0 at (300, 540) meets the player, whose HP is 10.
            GAME.EnemyAdd(300, 540, 0);
            Act(Hold(1));
            Assert.Equal(EVENT, Get<int>("iゲーム状態"));
            Assert.Equal(90, Get<int>("iイベント番号"));

            // Act returns 0 after the game-over event's text.
            Assert.Equal(0, Act(Mash(400, Z)));
            Assert.Equal("いいえ、もう一回、頑張ってみます！", Text()[0]);
            Assert.Equal(OVER, Get<int>("iゲーム状態"));

            // リトライ restarts the stage through ActInit, as Main does; タイトルに戻る returns 1.
            Assert.Equal(0, (int)Call("ActInit"));
            Assert.Equal(200, Get<int>("iＰＨＰ"));
            // Puts the game back into OVER, with its counter at 60, so the menu inputs below reach
            // the title choice.
            Set("iゲーム状態", OVER);
            Set("iオーバーカウンタ", 60);
            Assert.Equal(1, Act(Tap(DOWN), Tap(Z)));
        }

        [Fact]
        public void PauseStopsTheWorldAndReturnsToPlayOrTitle()
        {
            Playing(1);
            Act(Tap(SPACE));
            Assert.Equal(PAUSE, Get<int>("iゲーム状態"));
            // Holding ten frames while paused must leave the time counter unchanged.
            int count = GAME.i時間カウンタ;
            Act(Hold(10));
            Assert.Equal(count, GAME.i時間カウンタ);

            Act(Tap(Z));
            Assert.Equal(PLAY, Get<int>("iゲーム状態"));

            Assert.Equal(1, Act(Tap(SPACE), Tap(DOWN), Tap(Z)));
        }

        [Fact]
        public void SoundsPlayOncePerFlaggedFrameAndStageMusicLoopsUntilLeft()
        {
            Load();
            int select = Field<int[]>(GAME.seＳＥ, "iＳＥＳＨ")[GAME.IＳＥ＿セレクト];
            int starts = DX.GetSoundState(select).Starts;
            // Flagging the same sound twice before a single Play gives only one start. A second
            // Play with no new flag adds none.
            GAME.seＳＥ.FlagOn(GAME.IＳＥ＿セレクト);
            GAME.seＳＥ.FlagOn(GAME.IＳＥ＿セレクト);
            GAME.seＳＥ.Play();
            Assert.Equal(starts + 1, DX.GetSoundState(select).Starts);
            GAME.seＳＥ.Play();
            Assert.Equal(starts + 1, DX.GetSoundState(select).Starts);

            // Each weapon plays its own sound once, the laser's two beams included.
            Playing(1);
            int[] keys = { Z, X, C };
            // Each of the three weapons is fired once and must add exactly one start to its own
            // sound.
            for (int w = 0; w < 3; w++) {
                DX.SoundState shot = DX.GetSoundState(Field<int[]>(GAME.seＳＥ, "iＳＥＳＨ")[GAME.IＳＥ＿Ｐ弾[w]]);
                starts = shot.Starts;
                Act(Tap(keys[w]));
                Assert.Equal(starts + 1, shot.Starts);
            }

            DX.SoundState music = DX.GetSoundState(Field<int[]>(GAME.bgmＢＧＭ, "iＢＧＭＳＨ")[GAME.IＢＧＭ＿ステージ１]);
            starts = music.Starts;
            // The stage music starts only once in these five frames, in loop mode.
            Act(Hold(5));
            Assert.Equal(starts + 1, music.Starts);
            Assert.Equal(DX.DX_PLAYTYPE_LOOP, music.PlayType);
            Assert.False(music.Playing);
        }
    }
}
