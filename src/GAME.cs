/*
 * Runs a vertical shooting game on DxLib. Main sets up the window and the library, and GAMELoad
 * loads images, sounds and the CSV tables of bullet, enemy, movement and barrage types. The
 * program then cycles between the title menu, key configuration and play. All game state lives in
 * static fields shared by the methods of this partial class, so ActInit must reset the pools,
 * player, clock and score before each play. The per-frame methods (P_Act, RolePlay, the move and
 * hit checks, DrawActScreen) read and write the same arrays and counters. Each object pool pairs a
 * fixed array with an in-use count that the scanning loops use to stop early.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DxLibDLL;

namespace stg_unite
{
    partial class GAME
    {
        //--wi
        public const int Iウインドウ幅 = 800;
        /// <summary>
        /// The window is 800 by 600. The play field takes its left 600 columns, and the side frame
        /// image starts at x 600 (I枠ベースＸ).
        /// </summary>
        public const int Iウインドウ高 = 600;

        //--wp
        public const int I枠ベースＸ = 600;
        public const int I枠ベースＹ = 0;

        //--mp
        public const int IマップベースＸ = 0;
        public const int IマップベースＹ = 0;

        //--mk
        public const int I画面幅 = 600;
        /// <summary>
        /// Play field size. P_Act keeps the player's 64-pixel sprite inside it, and ShootingStar
        /// frees stars that leave it.
        /// </summary>
        public const int I画面高 = 600;
        /// <summary>
        /// Top-left corner of the event text window. The pause and game-over boxes drawn by
        /// DrawActScreen use the same y.
        /// </summary>
        public const int I窓ベースＸ = 25;
        public const int I窓ベースＹ = 250;

        /// <summary>
        /// The player sprite is 64 pixels square. Its half size of 32 centres the sprite on dＰＸ,
        /// dＰＹ, bounds movement in P_Act and offsets the two laser muzzles in PBulletAdd.
        /// </summary>
        public const int IＰＴサイズ = 64;
        public const int IＰＴＨサイズ = 32;
        public const int IＰ実サイズＸ = 2;   //IＰ実ＨサイズＸ * 2
        public const int IＰ実サイズＹ = 2;   //IＰ実ＨサイズＹ * 2
        public const int IＰ実ＨサイズＸ = 1; //IＰＴＨサイズ / 32;
        public const int IＰ実ＨサイズＹ = 1; //IＰＴＨサイズ / 32;
        /// <summary>
        /// Radius passed to the enemy and enemy-bullet hit checks against the player, so the player
        /// is hit only near its centre point.
        /// </summary>
        public const int IＰ実半径 = 1;

        //プレイヤー弾
        private const int IＰ弾タイプ最大数 = 3; //ショット(0)、レーザー(1)、キャプチャ(2)
            /// <summary>
            /// Indices into the per-type player bullet arrays and pbtＰ弾タイプ. They match the row
            /// order of PBulletType.csv, because rows are stored in file order.
            /// </summary>
            private const int IＰ弾＿ショット = 0;
            private const int IＰ弾＿レーザー = 1;
            private const int IＰ弾＿キャプチャ = 2;
        /// <summary>
        /// Pool size shared by all three bullet types. Each type is also limited by its own i最大数
        /// from the CSV.
        /// </summary>
        private const int IＰ弾最大数 = 70;
        /// <summary>
        /// Number of capture slots. ReadCaptureData reads a gauge position for each slot from
        /// CaptureType.csv.
        /// </summary>
        private const int Iキャプチャ最大数 = 8;
        /// <summary>
        /// Damage factor for bullets fired by captured or united enemies when they hit normal
        /// enemies in Hit_EBullet.
        /// </summary>
        private const double Dキャプチャ攻撃減少率 = 0.4;

        //プレイヤー
        public const int Iキャプチャ可能ＨＰ = 40;
        /// <summary>
        /// ActInit starts the player at this HP, except on HARD, and DecreaseHP clamps HP to it.
        /// </summary>
        private const int IＰ最大ＨＰ = 200;

        //プレイヤー能力
        private const int IＰ最大ＥＮ = 1000;
        private const int IＰＥＮ増加量 = 2;
        private const int IＰ最大無敵カウンタ = 60;

        //プレイヤー操作
        private const double D低速移動減衰率 = 0.3;

        //敵タイプ
        public const int IＥタイプ最大数 = 17;

        //敵移動タイプ
        public const int IＥ移動タイプ最大数 = 14;
        /// <summary>
        /// Each enemy type holds three move slots and three barrage slots. ReadETypeData reads both
        /// as pairs of type and cycle from EType.csv.
        /// </summary>
        public const int IＥ移動保持最大数 = 3;

        //敵
        private const int IＥ最大数 = 20;
        public const int IＥ最大無敵カウンタ = 10;

        //敵状態
        public const int IＥ状態＿通常 = 0;
        public const int IＥ状態＿キャプチャ = 1;
        public const int IＥ状態＿ユナイト = 2;

        //敵弾タイプ
        private const int IＥ弾タイプ最大数 = 2;

        //敵弾
        public const int IＥ弾最大数 = 1000;

        //敵弾幕タイプ
        private const int IＥ弾幕タイプ最大数 = 9;
        public const int IＥ弾幕保持最大数 = 3;

        //爆発
        private const int I爆発種類 = 2;
        public static int[] I爆発最大カウンタ = {
                                                    45, 45
                                                };
        public static int[] IＥＸＨサイズＸ = {4, 4};
        public static int[] IＥＸＨサイズＹ = {4, 4};
        /// <summary>
        /// ExplosionAdd places this many explosion entries per call, so the 1000-entry pool holds
        /// at most 20 bursts at once.
        /// </summary>
        private const int I爆発単位数 = 50;
        private const int I爆発最大数 = 1000;

        //ダメージ
        public static int Iダメージ最大カウンタ = 20;
        /// <summary>
        /// GAMELoad cuts the damage digit strip into ten cells of this size, one per digit.
        /// </summary>
        public static int IＤＭサイズＸ = 14;
        public static int IＤＭサイズＹ = 30;
        private const int Iダメージ最大数 = 20;

        //ポップ
        public static int Iポップ最大カウンタ = 30;
        private const int Iポップ最大数 = 50;

        //星
        public static int I星最大数 = 100;

        //わく外
        public const int I消去余裕幅 = 50;

        //ロール
        private const int I最大ロール数 = 200;

        //難易度
        private const int I難易度数 = 3;
        /// <summary>
        /// Names shown on the title screen, indexed by i難易度. TitleMain wraps that index within 0 to
        /// 2.
        /// </summary>
        private static string[] S難易度名 = {"ＥＡＳＹ",
                                            "ＮＯＭＡＬ",
                                            "ＨＡＲＤ"};

        //スコア
        private const int Iスコア桁数 = 10;
        /// <summary>
        /// Digit field widths passed to NumDraw. Digits above the field width are not drawn.
        /// </summary>
        private const int I撃破桁数 = 4;
        private const int Iキャプチャ桁数 = 4;

        //時間
        private const int I秒桁数 = 5;
        /// <summary>
        /// The two fraction digits on the result screen come from i時間カウンタ * 99 / 60, so they range
        /// from 0 upward and stay below 99.
        /// </summary>
        private const int I秒以下桁数 = 2;

        //カウンタ
        private const int I最大時間カウンタ = 60;
        /// <summary>
        /// DrawActScreen shows the game-over choices only once the game-over counter reaches its
        /// maximum, and the result screen shows its prompt only once the clear counter reaches its
        /// maximum.
        /// </summary>
        private const int I最大オーバーカウンタ = 60;
        private const int I最大クリアカウンタ = 120;

        //テキスト
        private const int Iテキストバッファ幅 = 25;
        /// <summary>
        /// The event text area has 5 rows. Kaigyou scrolls the rows up when the cursor passes the
        /// last one.
        /// </summary>
        private const int Iテキストバッファ高 = 5;
        private const int I文字表示時間 = 3;
        /// <summary>
        /// Blink period of the key-wait marker. DrawActScreen flips the marker once its counter
        /// passes this value, which happens every 11 frames.
        /// </summary>
        private const int I点滅時間 = 10;

        //文字
        private const int Iフォントサイズ = 16;

        //数値画像サイズ
        private const int I数値画像幅 = 15;
        /// <summary>
        /// Digit cells in number.png are 15 by 20. NumDraw steps right by this width for each
        /// digit.
        /// </summary>
        private const int I数値画像高 = 20;

        //BGM
        public const int IＢＧＭＳＨ最大数 = 2;
            public const int IＢＧＭ＿ステージ１ = 0;

        //SE
        public const int IＳＥＳＨ最大数 = 10;
        public static int[] IＳＥ＿Ｐ弾 = {2, 3, 4};
            public const int IＳＥ＿セレクト  = 0;
            public const int IＳＥ＿決定      = 1;
            public const int IＳＥ＿爆発      = 6;
            public const int IＳＥ＿Ｐダメージ = 7;
            public const int IＳＥ＿Ｅダメージ = 8;

        //汎用画像
        public const int IＧＨ汎＿タイトル    = 0;
        public const int IＧＨ汎＿イベント窓  = 1;
        public const int IＧＨ汎＿枠右        = 2;
        public const int IＧＨ汎＿結果窓      = 3;
        public const int IＧＨ汎＿ＰＨＰバー  = 4;
        public const int IＧＨ汎＿ＰＥＮバー  = 5;
        public const int IＧＨ汎＿ＥＨＰバー  = 6;
        public const int IＧＨ汎＿ボスＨＰバー = 7;

        //背景画像
        public const int IＧＨ背＿地球 = 0;
        public const int IＧＨ背＿宇宙 = 1;
        public const int IＧＨ背＿星１ = 2;
        public const int IＧＨ背＿星２ = 3;

        //表情画像
        public const int IＧＨ表情＿笑顔 = 0;
        public const int IＧＨ表情＿得意 = 1;
        public const int IＧＨ表情＿動揺 = 2;

        //イベント
        private const int Iイベント＿スタート = 0;
        private const int Iイベント＿防衛決心 = 1;
        private const int Iイベント＿ＵＦＯ = 2;
        private const int Iイベント＿ボス出現 = 3;
        /// <summary>
        /// The end-of-game events use numbers apart from the story events. RolePlay parses event
        /// numbers from roll data into the same iイベント番号.
        /// </summary>
        private const int Iイベント＿ゲームクリア = 80;
        private const int Iイベント＿ゲームオーバー = 90;

        //ゲーム状態
        private const int I状態＿イベント = 1;
        /// <summary>
        /// Values of iゲーム状態. DrawActScreen picks the event window, pause menu, result sheet or
        /// game-over box by this state.
        /// </summary>
        private const int I状態＿プレイ = 2;
        private const int I状態＿ポーズ = 3;
        private const int I状態＿ゲームクリア = 4;
        private const int I状態＿ゲームオーバー = 9;

        //キー
        private const int Iキー＿決定 = 0;
        /// <summary>
        /// Indices into kcキーコンフィグ.iキー, each holding the input bit mask bound to that action.
        /// TitleMain uses index 0 as its confirm key.
        /// </summary>
        private const int Iキー＿ショット = 1;
        private const int Iキー＿レーザー = 2;
        private const int Iキー＿キャプチャ = 3;
        private const int Iキー＿低速移動 = 4;
        private const int Iキー＿ポーズ = 5;
        private const int I入力時間 = 10;

        //フレーム
        private const double D１フレーム時間 = 1000.0 / 60.0;

        //フォルダ
        public const string S画像フォルダ = @"graphic\";
        public const string S音フォルダ = @"sound\";
        public const string Sデータフォルダ = @"data\";

        //デバッグ
        public const bool Bデバッグモード = false;


        /// <summary>
        /// Each strip is loaded once. GAMELoad derives ten per-digit handles from it, indexed by
        /// digit value.
        /// </summary>
        private static int iダメージ一括ＧＨ;
        public static int[] iダメージＧＨ = new int[10];

        private static int i数字一括ＧＨ;
        private static int[] i数字ＧＨ = new int[10];


        public static KEYCONFIG kcキーコンフィグ = new KEYCONFIG();

        public static BGM bgmＢＧＭ = new BGM();
        public static SE seＳＥ = new SE();

        //画像
        private  static int[] i汎用ＧＨ = new int[10];
        private  static int[] i背景ＧＨ = new int[10];
        /// <summary>
        /// The first index is the pose: 0 straight, 1 moving left, 2 moving right and 3 the
        /// slow-move marker. The second index is the wing animation frame.
        /// </summary>
        private  static int[,] iプレイヤーＧＨ = new int[4, 2];
        private  static int[] iＰ表情ＧＨ = new int[3];
        /// <summary>
        /// The second index of these handle arrays is the animation frame. Some rows repeat one
        /// image in both columns.
        /// </summary>
        public  static int[,] iＰ弾ＧＨ = new int[3, 2];             //弾タイプ数 * 次元数
        public  static int[,] i敵ＧＨ = new int[10, 2];             //上限 * タイプ数 * 次元数
        public  static int[,] iＥ弾ＧＨ = new int[5, 2];            //上限 * タイプ数 * 次元数
        public  static int[,] iＥＣ弾ＧＨ = new int[5, 2];          //上限 * タイプ数 * 次元数
        public  static int[,] i爆発ＧＨ = new int[2, 2];            //爆発数 * 次元数

        //プレイヤー
        private static double dＰＸ;                                 //Ｘ座標
        private static double dＰＹ;                                 //Ｙ座標
        private static double dＰ速度;                              //速度
        private static int iＰＨＰ;                                  //ＨＰ
        private static int iＰＥＮ;                                  //エネルギー
        public  static int iＰ撃破数;                               //敵の撃破数
        public  static int iＰキャプチャ数;                         //敵のキャプチャ数
        private static int i上下フラグ;                              //上下移動確認(上-1,下1,無0)
        private static int i左右フラグ;                              //左右移動確認(左-1,右1,無0)
        /// <summary>
        /// Set to 1 on each frame the slow key is held. DrawActScreen then draws the marker over
        /// the player.
        /// </summary>
        private static int i低速フラグ;                              //低速移動確認１

        //プレイヤー弾
        //タイプ
        public  static P_BULLET_TYPE[] pbtＰ弾タイプ = new P_BULLET_TYPE[IＰ弾タイプ最大数];
        /// <summary>
        /// One row of PBulletType.csv. pbtＰ弾タイプ holds these rows in file order, indexed by the IＰ弾
        /// constants.
        /// </summary>
        public struct P_BULLET_TYPE {
            public string s名称;                                     //名称
            public int iＧＨ番号;                                    //画像
            public int i最大数;                                      //最大数
            public int i最大カウンタ;                                //最大カウンタ
            public int iＨサイズＸ;                                  //ヒットサイズＸ格納サイズ
            public int iＨサイズＹ;                                  //ヒットサイズＹ格納サイズ
            public int i実ＨサイズＸ;                                //ヒットサイズＸ実サイズの半分
            public int i実ＨサイズＹ;                                //ヒットサイズＹ実サイズの半分
            public int i実半径;                                      //入力サイズの半径
            public double d速度;                                    //速度
            public int i攻撃力;                                      //攻撃力
            public int i耐久力;                                      //耐久力
            public int iエネルギー;                                  //攻撃時に減少するエネルギー
        }

        //弾
        private static PSHOT[] ps弾 = new PSHOT[IＰ弾最大数];
        /// <summary>
        /// PBulletAdd sets a type's flag to 1 when it fires that type. P_Act repeats fire for a
        /// held key only while the flag is 0.
        /// </summary>
        private static int[] iＰ弾フラグ = new int[IＰ弾タイプ最大数];            //弾の使用可能フラグ
        private static int[] iＰ弾カウンタ = new int[IＰ弾タイプ最大数];          //弾の生成間隔
        /// <summary>
        /// Per-type and total counts of live player bullets. PBulletAdd raises them and
        /// PBulletDelete lowers them. The total also lets the scanning loops stop early.
        /// </summary>
        private static int[] iＰ弾使用数 = new int[IＰ弾タイプ最大数];            //弾タイプごとの使用中の弾数
        private static int iＰ弾使用数計 = 0;                      //使用中の弾数の合計

        //キャプチャ
        private static int iキャプチャ使用数 = 0;                  //使用中のキャプチャ数
        /// <summary>
        /// Capture gauge slots. CaptureAdd links a slot to an enemy index, and DrawActScreen shows
        /// that enemy's name and HP in the slot's row.
        /// </summary>
        public  static CAPTURE[] cpキャプチャ = new CAPTURE[Iキャプチャ最大数];       
        public struct CAPTURE {
            public int i使用中フラグ;                                //ゲーム系でキャプチャが使用中かどうか
            public int iＥ番号;                                      //キャプチャの指定する敵の配列の番号
            public int iＸ;                                          //キャプチャを出すゲージのＸ座標
            public int iＹ;                                          //キャプチャを出すゲージのＹ座標
        }

        //無敵
        private static bool bＰ無敵フラグ = false;                  //プレイヤーが無敵状態かどうか
        private static int iＰ無敵カウンタ = 0;                    //プレイヤーの無敵状態の時間

        //敵
        public  static ENEMY[] en敵 = new ENEMY[IＥ最大数];
        private static int i敵使用数 = 0;                          //敵の使用中数
        /// <summary>
        /// Grows by one for every enemy spawned and is handed to the new enemy. Hit_EBullet
        /// compares it so a bullet can tell whether its shooter's slot still holds the same enemy.
        /// </summary>
        private static int i敵ＩＤ = 0;                            //IDカウント用

        //敵タイプ
        public  static E_TYPE[] etＥタイプ = new E_TYPE[IＥタイプ最大数];
        /// <summary>
        /// One row of EType.csv, indexed by an enemy's type. ReadETypeData allocates the four slot
        /// arrays for every type.
        /// </summary>
        public struct E_TYPE {
            public int iＧＨ番号;
            public int iＨＰ;
            public int[] i移動タイプ;                               //種類数
            public int[] i移動サイクル;                             //移動タイプ＊２    
            public int[] i弾幕タイプ;                               //種類数
            public int[] i弾幕サイクル;                             //弾幕タイプ＊２       
            public int i爆発タイプ;                                 //爆発するときのタイプ
            public int iＨサイズＸ;
            public int iＨサイズＹ;
            public int i実ＨサイズＸ;
            public int i実ＨサイズＹ;
            public int i実半径;
            public int i攻撃力;
            public int iスコア;
            public string s名称;                                    //撃破した時に表示する敵名
        }

        //敵移動
        public  static E_MOVE_TYPE[] emtＥ移動タイプ = new E_MOVE_TYPE[IＥ移動タイプ最大数];
        public struct E_MOVE_TYPE {
            public int i最大カウンタ;
            public double d速度;
        }

        //敵弾
        public  static E_BULLET_TYPE[] ebtＥ弾タイプ = new E_BULLET_TYPE[IＥ弾タイプ最大数];
        public struct E_BULLET_TYPE {
            public int iＧＨ番号;
            public int iタイプ;                                     //通常、キャプチャ可能
            public int iＨサイズＸ;                                  //ヒットサイズＸ格納サイズ
            public int iＨサイズＹ;                                  //ヒットサイズＹ格納サイズ
            public int i実ＨサイズＸ;                                //ヒットサイズＸ実サイズの半分
            public int i実ＨサイズＹ;                                //ヒットサイズＹ実サイズの半分
            public int i実半径;                                      //入力サイズの半径
            public int i攻撃力;
        }
        /// <summary>
        /// Enemy bullet pool of 1000 entries. iＥ弾使用数 counts the live ones so that loops can stop
        /// early.
        /// </summary>
        public  static ESHOT[] es弾 = new ESHOT[IＥ弾最大数];
        public  static int iＥ弾使用数;

        public  static E_SHOT_TYPE[] estＥ弾幕タイプ = new E_SHOT_TYPE[IＥ弾幕タイプ最大数];
        public struct E_SHOT_TYPE {
            public int i弾番号;
            public int i最大カウンタ;
            public double d速度;
            public int i最低保持カウンタ;    //速度調整後の最大カウンタ
        }

        //爆発
        private static EXPLOSION[] ex爆発 = new EXPLOSION[I爆発最大数];
        private static int i爆発使用数 = 0;

        //ダメージポップ
        private static POP[] poポップ = new POP[Iポップ最大数];
        private static int iポップ使用数 = 0;

        //星
        private static STAR[] st星 = new STAR[I星最大数];
        private static int i星使用数 = 0;
        /// <summary>
        /// Background star. ShootingStar moves it by its velocity each frame, and StarDraw draws it
        /// while its flag is 1.
        /// </summary>
        private struct STAR {
            public int i使用中フラグ;
            public double dＸ;
            public double dＹ;
            public double d速度Ｘ;
            public double d速度Ｙ;
        }

        //ロール
        private static ROLE[] rlロール = new ROLE[I最大ロール数];
        private static int iロール数 = 0;
        /// <summary>
        /// iロールＩＤＸ is the next roll entry to run. RolePlay runs entries only while bロールフラグ is true,
        /// and ActInit rewinds both.
        /// </summary>
        private static int iロールＩＤＸ;
        public  static bool bロールフラグ;
        /// <summary>
        /// One scheduled line of the stage roll. At second i秒 and frame count iカウント it either
        /// spawns type iタイプ at (iＸ, iＹ) or, when sイベント contains the event word, starts the numbered
        /// event.
        /// </summary>
        private struct ROLE {
            public int i秒;
            public int iカウント;
            public int iＸ;
            public int iＹ;
            public int iタイプ;
            public string sイベント;
        }

        //ステージ数
        private  static int iステージ数;

        //グラウンド
        private static int iスクロールＹ１;
        private static int iスクロールＹ２;


        //イベント
        private static int iイベント番号;
        private static bool bイベント終了フラグ;

        //テキスト
        private static ArrayList as文章 = new ArrayList();
        /// <summary>
        /// as文章 holds the script lines of the current event and is rebuilt by EventInit. sテキストバッファ
        /// holds the five rows shown in the window.
        /// </summary>
        private static String[] sテキストバッファ = new String[Iテキストバッファ高];

        //顔
        private static int iイベントキャラ;
        private static int iイベントＣタイプ;

        /// <summary>
        /// While this flag is true, DrawActScreen blinks a marker at the text cursor.
        /// </summary>
        private static bool bキーウェイトフラグ;

        //文字表示
        private static int i文字表示カウンタ;
        private static int i点滅カウンタ;
        private static bool b点滅スイッチ;
        private static int i描画カーソルＸ;
        private static int i描画カーソルＹ;
        private static int i参照行位置;
        private static int i参照文字位置;

        //スコア
        private static int iスコア;
        /// <summary>
        /// The high score survives between games. Main zeroes it once, and ScoreAdd raises it.
        /// </summary>
        private static int iハイスコア;

        //難易度
        public  static int i難易度;

        //時間
        private static int i時間;
        /// <summary>
        /// i時間 counts seconds of play and i時間カウンタ counts frames within the second. RolePlay matches
        /// roll entries against this pair, and drawing uses it for the scroll, the moon size, the
        /// star shape and the wing flaps.
        /// </summary>
        public  static int i時間カウンタ = 0;

        //ゲーム状態
        private static int iゲーム状態 = 0;
        /// <summary>
        /// While true, the moon is hidden and the boss HP bar is drawn for enemy slot iボス番号, and
        /// All_Explosion spares that slot.
        /// </summary>
        public  static bool bボス戦フラグ;
        public  static int iボス番号;
        public  static bool bクリアフラグ;

        //入力
        private static int i入力;
        /// <summary>
        /// i入力 holds the pad bits of the current frame. iエッジ入力 holds only the bits that were up
        /// last frame and are down now, so menu moves happen once per press.
        /// </summary>
        private static int iエッジ入力;

        //オーバー
        private static int iオーバーカウンタ;

        //クリア
        private static int iクリアカウンタ;

        //カーソル
        private static int iカーソル位置;
        private static int i最大カーソル位置;

        //ＦＰＳ
        private static int iＦＰＳ = 0;
        private static int iＦＰＳカウンタ = 0;
        /// <summary>
        /// The frames counted since iＦＰＳ計測時刻 become iＦＰＳ each time a full second has passed.
        /// </summary>
        private static int iＦＰＳ計測時刻;
        /// <summary>
        /// Start time of the last frame. The busy-wait in each menu loop measures from it.
        /// </summary>
        private static int i現在時刻;


        /// <summary>
        /// Sets up DxLib and loads all assets once. It then loops between title, key configuration
        /// and play until the player quits or a step fails. DxLib_End runs on every exit after a
        /// successful init.
        /// </summary>
        private static void Main(string[] args)
        {
            //ウィンドウモードに
            DX.SetMainWindowText("月は無慈悲な夜の女王");
            DX.ChangeWindowMode(1);

            //ウインドウサイズ
            DX.SetGraphMode(Iウインドウ幅, Iウインドウ高, Iフォントサイズ);

            //DxLib初期化
            if(DX.DxLib_Init() == -1) {
                return;
            }

            //ダブルバッファ
            DX.SetDrawScreen(DX.DX_SCREEN_BACK);

            //垂直同期オフ
            DX.SetWaitVSyncFlag(0);

            //フォント設定
            DX.ChangeFont("ＭＳ ゴシック");
            DX.SetFontSize(Iフォントサイズ);

            //暗号化
            DX.SetUseDXArchiveFlag(DX.TRUE);
            // Later loads read from DxLib archive files with the dat extension, using the key
            // string set next.
            DX.SetDXArchiveExtension("dat");
            DX.SetDXArchiveKeyString("ARCHIVE_KEY_PLACEHOLDER");

            //ゲームの初期読み込み
            if(GAMELoad() == -1) {
                DX.DxLib_End();
                return;
            }

            //キーコンフィグの初期読み込み
            if(KeyConfigInit() == -1) {
                DX.DxLib_End();
                return;
            }

            //ゲーム
            i難易度 = 1;
            // Difficulty starts at 1 and is kept between games. Only the title menu changes it.
            iハイスコア = 0;
            bool b終了フラグ = false;
            // Each pass shows the title. A result of 0 starts play at stage 1 and 1 opens key
            // configuration. Any other value leaves: the exit row 2, or -1 when the window closes
            // or Escape is held.
            while(true) {
                NowLoading();
                TitleInit();
                int iタイトル終了値 = TitleMain();
                iステージ数 = 1;
                if(iタイトル終了値 == 0) {
                    // Play repeats ActInit and ActMain. A result of -1 ends the program and 1
                    // returns to the title. Any other result runs ActInit again, which rereads the
                    // roll for iステージ数.
                    while(true) {
                        if(ActInit() == -1) {
                            b終了フラグ = true;
                            break;
                        }
                        int iゲーム終了値 = ActMain();
                        if(iゲーム終了値 == -1) {
                            b終了フラグ = true;
                            break;
                        } else if(iゲーム終了値 == 1) {
                            //タイトルに戻る
                            break;
                        }
                    }
                } else if(iタイトル終了値 == 1) {
                    // A failed save, a closed window or Escape in key configuration ends the
                    // program.
                    NowLoading();
                    //キーコンフィグ
                    if(KeyConfigMain() == -1) break;
                } else {
                    //ゲーム終了
                    break;
                }
                if(b終了フラグ) break;
            }
            DX.DxLib_End();
        }

        /// <summary>
        /// Loads every image handle into the static arrays, derives the digit images and loads the
        /// sounds. It then reads the five type tables in order. The first table that fails makes it
        /// return -1, and Main then ends.
        /// </summary>
        private static int GAMELoad()
        {
            //ロード中表示
            NowLoading();

            //画像読み込み
            //汎用画像
            i汎用ＧＨ[IＧＨ汎＿タイトル]     = DX.LoadGraph(S画像フォルダ + "title.png");
            i汎用ＧＨ[IＧＨ汎＿イベント窓]   = DX.LoadGraph(S画像フォルダ + "window.png");
            i汎用ＧＨ[IＧＨ汎＿枠右]         = DX.LoadGraph(S画像フォルダ + "frame_right.png");
            i汎用ＧＨ[IＧＨ汎＿結果窓]       = DX.LoadGraph(S画像フォルダ + "result.png");
            i汎用ＧＨ[IＧＨ汎＿ＰＨＰバー]   = DX.LoadGraph(S画像フォルダ + "php_bar.png");
            i汎用ＧＨ[IＧＨ汎＿ＰＥＮバー]   = DX.LoadGraph(S画像フォルダ + "penergy_bar.png");
            i汎用ＧＨ[IＧＨ汎＿ＥＨＰバー]   = DX.LoadGraph(S画像フォルダ + "ehp_bar.png");
            i汎用ＧＨ[IＧＨ汎＿ボスＨＰバー] = DX.LoadGraph(S画像フォルダ + "bosshp_bar.png");

            //背景画像
            i背景ＧＨ[IＧＨ背＿地球] = DX.LoadGraph(S画像フォルダ + "back_earth.jpg");
            i背景ＧＨ[IＧＨ背＿宇宙] = DX.LoadGraph(S画像フォルダ + "back_space.jpg");
            i背景ＧＨ[IＧＨ背＿星１] = DX.LoadGraph(S画像フォルダ + "star1.png");
            i背景ＧＨ[IＧＨ背＿星２] = DX.LoadGraph(S画像フォルダ + "star2.png");

            //プレイヤー画像
            iプレイヤーＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "player11.png");
            iプレイヤーＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "player12.png");
            iプレイヤーＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "player21.png");
            iプレイヤーＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "player22.png");
            iプレイヤーＧＨ[2, 0] = DX.LoadGraph(S画像フォルダ + "player31.png");
            iプレイヤーＧＨ[2, 1] = DX.LoadGraph(S画像フォルダ + "player32.png");
            iプレイヤーＧＨ[3, 0] = DX.LoadGraph(S画像フォルダ + "hitpoint1.png");
            iプレイヤーＧＨ[3, 1] = DX.LoadGraph(S画像フォルダ + "hitpoint2.png");

            //表情画像
            iＰ表情ＧＨ[IＧＨ表情＿笑顔] = DX.LoadGraph(S画像フォルダ + "pface_nikkori.png");
            iＰ表情ＧＨ[IＧＨ表情＿得意] = DX.LoadGraph(S画像フォルダ + "pface_ehhen.png");
            iＰ表情ＧＨ[IＧＨ表情＿動揺] = DX.LoadGraph(S画像フォルダ + "pface_awaawa.png");

            //プレイヤー弾画像
            iＰ弾ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "pshot11.png");
            iＰ弾ＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "pshot11.png");
            iＰ弾ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "pshot21.png");
            iＰ弾ＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "pshot21.png");
            iＰ弾ＧＨ[2, 0] = DX.LoadGraph(S画像フォルダ + "pshot31.png");
            iＰ弾ＧＨ[2, 1] = DX.LoadGraph(S画像フォルダ + "pshot32.png");

            //敵画像
            i敵ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "enemy11.png");
            // Enemy types with a single image store the same handle for both animation frames.
            i敵ＧＨ[0, 1] = i敵ＧＨ[0, 0];
            i敵ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "enemy21.png");
            i敵ＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "enemy22.png");
            i敵ＧＨ[2, 0] = DX.LoadGraph(S画像フォルダ + "enemy31.png");
            i敵ＧＨ[2, 1] = i敵ＧＨ[2, 0];
            i敵ＧＨ[3, 0] = DX.LoadGraph(S画像フォルダ + "enemy41.png");
            i敵ＧＨ[3, 1] = DX.LoadGraph(S画像フォルダ + "enemy42.png");
            i敵ＧＨ[4, 0] = DX.LoadGraph(S画像フォルダ + "enemy51.png");
            i敵ＧＨ[4, 1] = i敵ＧＨ[4, 0];
            i敵ＧＨ[5, 0] = DX.LoadGraph(S画像フォルダ + "enemy61.png");
            i敵ＧＨ[5, 1] = DX.LoadGraph(S画像フォルダ + "enemy62.png");
            i敵ＧＨ[6, 0] = DX.LoadGraph(S画像フォルダ + "enemy71.png");
            i敵ＧＨ[6, 1] = DX.LoadGraph(S画像フォルダ + "enemy72.png");
            i敵ＧＨ[7, 0] = DX.LoadGraph(S画像フォルダ + "enemy81.png");
            i敵ＧＨ[7, 1] = DX.LoadGraph(S画像フォルダ + "enemy82.png");                                                        //Ｂ  
            // Slot 8 holds the moon image, which DrawActScreen also draws enlarged behind play.
            i敵ＧＨ[8, 0] = DX.LoadGraph(S画像フォルダ + "moon.png");                                                           //クリア演出
            i敵ＧＨ[8, 1] = i敵ＧＨ[8, 0];                                                           //クリア演出

            //敵弾
            iＥ弾ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "eshot11.png");
            iＥ弾ＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "eshot12.png");
            iＥ弾ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "eshot21.png");
            iＥ弾ＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "eshot22.png");

            //キャプチャ弾
            iＥＣ弾ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "ecshot11.png");
            iＥＣ弾ＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "ecshot12.png");
            iＥＣ弾ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "ecshot21.png");
            iＥＣ弾ＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "ecshot22.png");

            //爆発
            i爆発ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + @"EXPLOSION11.png");
            i爆発ＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + @"EXPLOSION12.png");
            i爆発ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + @"EXPLOSION21.png");
            i爆発ＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + @"EXPLOSION22.png");

            //ダメージ
            iダメージ一括ＧＨ = DX.LoadGraph(S画像フォルダ+"damagenum.png");
            // Cell i of the strip holds digit i, so iダメージＧＨ[d] is the image for digit d. For
            // example, digit 3 is cut from x 3 * 14 = 42.
            for(int i = 0; i < 10; i++) {
                iダメージＧＨ[i] = DX.DerivationGraph(i * IＤＭサイズＸ,0, IＤＭサイズＸ, IＤＭサイズＹ, iダメージ一括ＧＨ);
            }

            //数字
            i数字一括ＧＨ = DX.LoadGraph(S画像フォルダ+"number.png");
            // The score digits are sliced the same way, so digit 7 is cut from x 7 * 15 = 105.
            for(int i = 0; i < 10;i++) {
                i数字ＧＨ[i] = DX.DerivationGraph(i * I数値画像幅, 0, I数値画像幅, I数値画像高, i数字一括ＧＨ);
            }

            //BGM
            bgmＢＧＭ.Load();

            //SE
            seＳＥ.Load();

            //プレイヤー弾タイプデータ，敵タイプデータ，敵移動データ，敵弾タイプデータ，敵弾幕タイプデータ
            if(ReadPBulletTypeData() == -1) return -1;
            if(ReadETypeData() == -1) return -1;
            if(ReadEMoveTypeData() == -1) return -1;
            if(ReadEBulletTypeData() == -1) return -1;
            if(ReadEShotTypeData() == -1) return -1;

            return 0;
        }

        /// <summary>
        /// Shows the loading text and then waits one second. Main calls it before every title
        /// screen, so the pause also appears on each return to the title.
        /// </summary>
        private static void NowLoading()
        {
            DX.ClearDrawScreen();
            DX.DrawString(550, 580, "ＮＯＷ　ＬＯＡＤＩＮＧ．．．", DX.GetColor(255, 255, 255));
            DX.ScreenFlip();
            DX.WaitTimer(1000);
        }

        private static void TitleInit()
        {
        }

        /// <summary>
        /// Runs the title menu at about 60 frames per second and returns the chosen row: 0 start, 1
        /// key configuration, 2 exit. It returns -1 if DxLib stops processing messages or Escape is
        /// held.
        /// </summary>
        private static int TitleMain()
        {
            // bスイッチ delays the return until the frame has been drawn and the confirm sound has
            // been played.
            bool bスイッチ = false;
            int i終了値 = 0;
            i最大カーソル位置 = 2;
            iカーソル位置 = 0;

            // Seeds the frame pacing. Each pass spins until 1000 / 60, about 16.7 ms, have passed
            // since the previous start, then records the new start time.
            i現在時刻 = DX.GetNowCount();

            //メインループ
            while(DX.ProcessMessage() == 0 && DX.CheckHitKey(DX.KEY_INPUT_ESCAPE) == 0) {

                //１フレームまで待つ処理
                while(DX.GetNowCount() - i現在時刻 < D１フレーム時間) { }
                i現在時刻 = DX.GetNowCount();

                //１秒ごとにＦＰＳ更新
                if(i現在時刻 - iＦＰＳ計測時刻 >= 1000) {
                    // Once a second, the frames counted so far become iＦＰＳ. For example, 60
                    // counted frames give 60.
                    iＦＰＳ = iＦＰＳカウンタ;
                    iＦＰＳカウンタ = 0;
                    iＦＰＳ計測時刻 = i現在時刻;
                }

                //キーの入力を判定
                int iジョイパッド状態取得 = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);
                // Keeps new presses only. For example, with last frame 0101 and this frame 0111 in
                // binary, the edge is 0010.
                iエッジ入力 = iジョイパッド状態取得 & ~i入力;
                i入力 = iジョイパッド状態取得;

                //キーコンフィグに応じて
                if((iエッジ入力 & 1) != 0) {
                    // Bit 1 (down) moves the cursor down and wraps from 2 to 0. Bit 8 (up) below
                    // wraps from 0 to 2.
                    iカーソル位置++;
                    if(iカーソル位置 > i最大カーソル位置) iカーソル位置 = 0;
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }
                if((iエッジ入力 & 8) != 0) {
                    iカーソル位置--;
                    if(iカーソル位置 < 0) iカーソル位置 = i最大カーソル位置;
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }
                if((iエッジ入力 & 2) != 0) {
                    // Bits 2 and 4 (left and right) step the difficulty, wrapping within 0 to 2.
                    i難易度--;
                    if(i難易度 < 0) i難易度 = I難易度数 - 1;
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }
                if((iエッジ入力 & 4) != 0) {
                    i難易度++;
                    if(i難易度 > I難易度数 - 1) i難易度 = 0;
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }
                if((iエッジ入力 & kcキーコンフィグ.iキー[0]) != 0) {
                    // The confirm binding ends the menu with the current row. The sound is only
                    // flagged here and is played through seＳＥ.Play after drawing.
                    seＳＥ.FlagOn(IＳＥ＿決定);
                    i終了値 = iカーソル位置;
                    bスイッチ = true;
                }

                //描画処理
                DrawTitleScreen();

                //SEの再生
                seＳＥ.Play();

                //ＦＰＳカウント
                iＦＰＳカウンタ++;

                //終了判定
                if(bスイッチ) return i終了値;
            }
            // Reached only when the loop condition fails, that is, when the window is closing or
            // Escape is down.
            return -1;
        }

        /// <summary>
        /// Redraws the whole title every frame. The arrow moves 30 pixels per row from y 460, so
        /// rows 0, 1 and 2 sit at 460, 490 and 520.
        /// </summary>
        private static void DrawTitleScreen()
        {
            //バックバッファ初期化
            DX.ClearDrawScreen();

            //タイトル
            DX.DrawGraph(100,20, i汎用ＧＨ[IＧＨ汎＿タイトル], DX.FALSE);

            //描画
            DX.DrawString(320, 420, "難易度：" + S難易度名[i難易度], DX.GetColor(255,255,255));
            DX.DrawString(320, 460, "ゲームスタート", DX.GetColor(255, 255, 255));
            DX.DrawString(320, 490, "キーコンフィグ", DX.GetColor(255, 255, 255));
            DX.DrawString(320, 520, "終了", DX.GetColor(255, 255, 255));
            DX.DrawString(290, 460+30*iカーソル位置, "⇒", DX.GetColor(255, 255, 255));

            //フリップ
            DX.ScreenFlip();
        }

        /// <summary>
        /// Returns -1 when the key configuration cannot be initialised, which makes Main end before
        /// the title appears.
        /// </summary>
        private static int KeyConfigInit()
        {
            //キー設定初期値
            if(kcキーコンフィグ.init() == -1) return -1;

            return 0;
        }

        /// <summary>
        /// Runs the key configuration menu. The first rows rebind actions, the next row resets
        /// them, and the last row saves and leaves. Returns 0 after a good save, and -1 if the save
        /// fails, the window closes or Escape is held.
        /// </summary>
        private static int KeyConfigMain()
        {
            bool bスイッチ = false;
            int i終了値 = 0;
            // Rows 0 to N-1 are the bindable keys, row N resets and row N+1 saves, where N is the
            // valid key count. For example, with 6 keys the cursor runs from 0 to 7 and wraps.
            i最大カーソル位置 = kcキーコンフィグ.GetValidKeyNum() + 1;
            iカーソル位置 = 0;

            i現在時刻 = DX.GetNowCount();

            //メインループ
            while(DX.ProcessMessage() == 0 && DX.CheckHitKey(DX.KEY_INPUT_ESCAPE) == 0) {

                //１フレームまで待つ処理
                while(DX.GetNowCount() - i現在時刻 < D１フレーム時間) { }
                i現在時刻 = DX.GetNowCount();

                //１秒ごとにＦＰＳ更新
                if(i現在時刻 - iＦＰＳ計測時刻 >= 1000) {
                    iＦＰＳ = iＦＰＳカウンタ;
                    iＦＰＳカウンタ = 0;
                    iＦＰＳ計測時刻 = i現在時刻;
                }

                //キーの入力を判定
                int iジョイパッド状態取得 = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);
                iエッジ入力 = iジョイパッド状態取得 & ~i入力;
                i入力 = iジョイパッド状態取得;

                //キーコンフィグに応じて
                if((iエッジ入力 & 1) != 0) {
                    iカーソル位置++;
                    if(iカーソル位置 > i最大カーソル位置) iカーソル位置 = 0;
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }
                if((iエッジ入力 & 8) != 0) {
                    iカーソル位置--;
                    if(iカーソル位置 < 0) iカーソル位置 = i最大カーソル位置;
                    seＳＥ.FlagOn(IＳＥ＿セレクト);
                }
                // On a key row, any new press is offered as that row's binding. The confirm sound
                // plays only when Set does not return -1.
                if(iカーソル位置 < kcキーコンフィグ.GetValidKeyNum()) {
                    if(iエッジ入力 != 0) {
                        if(kcキーコンフィグ.Set(iカーソル位置,iエッジ入力) != -1) {
                            seＳＥ.FlagOn(IＳＥ＿決定);
                        }
                    }
                } else {
                    // The reset and save rows act only on the confirm binding.
                    if((iエッジ入力 & kcキーコンフィグ.iキー[0]) != 0) {
                        seＳＥ.FlagOn(IＳＥ＿決定);
                        if(iカーソル位置 == kcキーコンフィグ.GetValidKeyNum()) {
                            kcキーコンフィグ.Reset();
                        } else if(iカーソル位置 == kcキーコンフィグ.GetValidKeyNum() + 1) {
                            // The menu closes even when the save fails. The -1 then makes Main end
                            // the program.
                            if(kcキーコンフィグ.SaveKeyConfigData() == -1) {
                                i終了値 = -1;
                            }
                            bスイッチ = true;
                        }
                    }
                }

                //描画処理
                //キーコンフィグ画面の描画
                DrawKeyConfigScreen();

                //SEを再生
                seＳＥ.Play();

                //ＦＰＳカウント
                iＦＰＳカウンタ++;

                //終了判定
                if(bスイッチ) return i終了値;
            }
            return -1;
        }

        /// <summary>
        /// Lists each bindable action with its bound button number, then the reset and back rows.
        /// Rows are 30 pixels apart from y 170, and the arrow sits on the cursor row.
        /// </summary>
        private static void DrawKeyConfigScreen()
        {
            //バックバッファ初期化
            DX.ClearDrawScreen();

            //カーソル表示
            DX.DrawString(330, 100, "キーコンフィグ", DX.GetColor(255, 255, 255));
            for(int i = 0; i < kcキーコンフィグ.GetValidKeyNum(); i++) {
                DX.DrawString(300, 170 + 30*i, kcキーコンフィグ.GetButtonName(i),DX.GetColor(255, 255, 255));
                DX.DrawString(500, 170 + 30*i, kcキーコンフィグ.GetButtonNo(i).ToString(), DX.GetColor(255, 255, 255));
            }
            DX.DrawString(300, 170 + 30 * kcキーコンフィグ.GetValidKeyNum(), "初期状態に戻す", DX.GetColor(255, 255, 255));
            DX.DrawString(300, 170 + 30 * (kcキーコンフィグ.GetValidKeyNum() + 1), "戻る", DX.GetColor(255, 255, 255));
            DX.DrawString(270, 170 + 30*iカーソル位置, "⇒", DX.GetColor(255, 255, 255));

            //フリップ
            DX.ScreenFlip();
        }

        /// <summary>
        /// Prepares one play of the current stage. It reads the roll for iステージ数 and the capture
        /// gauge data, then resets the player, pools, stars, clock, boss state and score. It then
        /// starts the opening event. Returns -1 if either file cannot be read.
        /// </summary>
        private static int ActInit()
        {
            //ロールデータ
            if(ReadEroleData() == -1) {
                return -1;
            }

            //ロール開始
            iロールＩＤＸ = 0;
            bロールフラグ = true;

            //プレイヤー
            dＰＸ = 300;
            // The player starts at (300, 550), centred horizontally, with its sprite bottom 18
            // pixels above the field edge.
            dＰＹ = 550;
            dＰ速度 = 4;

            //プレイヤー弾
            for(int i = 0; i < IＰ弾タイプ最大数; i++) {
                iＰ弾フラグ[i] = 0;
                iＰ弾カウンタ[i] = 0;
                iＰ弾使用数[i] = 0;
            }
            iＰ弾使用数計 = 0;

            //難易度ハードではＨＰが少ない
            if(i難易度 == 2) {
                // HARD starts with 66 HP against the maximum of 200, and the HP bar still scales
                // against 200.
                iＰＨＰ = 66;
            } else {
                iＰＨＰ = IＰ最大ＨＰ;
            }
            iＰＥＮ = IＰ最大ＥＮ;
            iＰ撃破数 = 0;
            iＰキャプチャ数 = 0;

            //無敵解除
            bＰ無敵フラグ = false;
            iＰ無敵カウンタ = 0;

            //弾
            for(int i = 0; i < IＰ弾最大数; i++) {
                // Each pool entry is replaced by a new object, so nothing from the previous play
                // carries over.
                ps弾[i] = new PSHOT();
            }

            //キャプチャ
            if(ReadCaptureData() == -1) {
                return -1;
            }

            //敵
            for(int i = 0; i < IＥ最大数; i++) {
                en敵[i] = new ENEMY();
            }
            i敵使用数 = 0;
            i敵ＩＤ = 0;

            //敵弾
            for(int i = 0; i < IＥ弾最大数; i++) {
                es弾[i] = new ESHOT();
            }
            iＥ弾使用数 = 0;

            //爆発
            for(int i = 0; i < I爆発最大数; i++) {
                ex爆発[i] = new EXPLOSION();
            }
            i爆発使用数 = 0;

            //ダメージ
            for(int i = 0; i < Iポップ最大数; i++) {
                poポップ[i] = new POP();
            }
            iポップ使用数 = 0;

            //星
            for(int i = 0; i < I星最大数; i++) {
                st星[i].i使用中フラグ = 0;
                st星[i].dＸ = 0;
                st星[i].dＹ = 0;
                st星[i].d速度Ｘ = 0;
                st星[i].d速度Ｙ = 0;
            }
            i星使用数 = 0;

            //グラウンド
            iスクロールＹ１ = 0;
            iスクロールＹ２ = 0;

            
            //ゲーム
            i時間 = 0;
            i時間カウンタ = 0;
            bボス戦フラグ = false;
            iボス番号 = 0;
            bクリアフラグ = false;

            //イベント初期化
            iイベント番号 = Iイベント＿スタート;
            // Play begins in the event state with the opening script loaded.
            EventInit();

            //状態
            iゲーム状態 = I状態＿イベント;

            //スコア
            iスコア = 0;

            return 0;
        }

        /// <summary>
        /// Resets the text display and rebuilds the script for iイベント番号. An unknown number leaves
        /// the script empty. Callers set iイベント番号 first and then switch iゲーム状態 to the event state.
        /// </summary>
        private static void EventInit()
        {
            bイベント終了フラグ = false;
            bキーウェイトフラグ = false;
            i描画カーソルＸ = 0;
            i描画カーソルＹ = 0;
            i参照行位置 = 0;
            i参照文字位置 = 0;
            i文字表示カウンタ = 0;

            //文章
            as文章.Clear();

            // Each script mixes lines made of G and a face index, which pick the expression image,
            // with dialogue lines. The dialogue lines carry marker letters such as B, @, C and E
            // for the text display.
            if(iイベント番号 == Iイベント＿スタート) {
                as文章.Add("G" + IＧＨ表情＿笑顔);
                as文章.Add("新しい音を求めて、宇宙までやってきましたB");
                as文章.Add("G" + IＧＨ表情＿得意);
                as文章.Add("@音のない世界に新しい音があるかもしれない、なんて、");
                as文章.Add("ちょっとロマンティックな気がしませんか？B");
                as文章.Add("G" + IＧＨ表情＿笑顔);
                as文章.Add("@それでは、早速探しに行きましょうBE");
            } else if(iイベント番号 == Iイベント＿防衛決心) {
                as文章.Add("G" + IＧＨ表情＿動揺);
                as文章.Add("……なんだか不自然に隕石が多いですねB");
                as文章.Add("@これらの隕石が地球に落ちたら、大変なことになってしまうかもしれませんB");
                as文章.Add("@火の玉を放ってくる物もあるし……B");
                as文章.Add("G" + IＧＨ表情＿笑顔);
                as文章.Add("C…………よし、決心しました！B");
                as文章.Add("G" + IＧＨ表情＿得意);
                as文章.Add("@私が、地球を守ってみせますBE");
            } else if(iイベント番号 == Iイベント＿ＵＦＯ) {
                as文章.Add("G" + IＧＨ表情＿笑顔);
                as文章.Add("月も星も地球も、きれいですねB");
                as文章.Add("G" + IＧＨ表情＿動揺);
                as文章.Add("@ん？……あれは…………ＵＦＯ？B");
                as文章.Add("@うわぁ～、不思議物体発見ですBE");
            } else if(iイベント番号 == Iイベント＿ボス出現) {
                as文章.Add("G" + IＧＨ表情＿得意);
                as文章.Add("♪まあるい～～まあるい～～お～つ～き～さま～♪B");
                as文章.Add("G" + IＧＨ表情＿動揺);
                as文章.Add("@……違います！あれは、月形宇宙船！？BE");
            } else if(iイベント番号 == Iイベント＿ゲームクリア) {
                as文章.Add("G" + IＧＨ表情＿得意);
                as文章.Add("やりました！！B");
                as文章.Add("@これで一安心ですねB");
                as文章.Add("G" + IＧＨ表情＿笑顔);
                as文章.Add("@それでは、あらためてB");
                as文章.Add("@新しい音を探しに行きましょう！！BE");
            } else if(iイベント番号 == Iイベント＿ゲームオーバー) {
                as文章.Add("G" + IＧＨ表情＿動揺);
                as文章.Add("うわぁ、やられちゃいました……B");
                as文章.Add("G" + IＧＨ表情＿笑顔);
                as文章.Add("Cいいえ、もう一回、頑張ってみます！BE");
            }

            // All five text rows start empty.
            for(int i = 0; i < Iテキストバッファ高; i++) {
                sテキストバッファ[i] = string.Empty;
            }

            // Character 0 with face 0 is the default. DrawActScreen draws a face only for
            // character 0.
            iイベントキャラ = 0;
            iイベントＣタイプ = 0;
        }

        /// <summary>
        /// Checks every live player bullet against each live, non-invincible enemy in the normal
        /// state. A hit deals the bullet type's attack and lets capture bullets try to capture.
        /// Each enemy in the normal state is then checked against the player unless the player is
        /// invincible.
        /// </summary>
        public static void Hit_Enemy()                                       //ヒットチェック　プレイヤー弾と敵の処理
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;

            int iループ用Ｍａｘ２ = 0;
            int iループ用現在値２ = 0;

            //トータルを保存
            iループ用Ｍａｘ = i敵使用数;

            //ループ用現在値の初期化
            iループ用現在値 = 0;

            // The outer counter rises only for valid, non-invincible enemies, and the early break
            // fires once that many have been seen. While an invincible enemy is alive, the loop
            // runs over all 20 slots.
            for(int i = 0; i < IＥ最大数; i++) {

                //プレイヤー弾のあたり判定
                if(en敵[i].GetValidFlag() == 1 && !en敵[i].GetInvincibleFlag()) {
                    iループ用現在値++;

                    //トータルを保存
                    iループ用Ｍａｘ２ = iＰ弾使用数計;

                    //ループ用現在値の初期化
                    iループ用現在値２ = 0;

                    // Stops once as many valid bullets as were in use at the start have been seen.
                    for(int j = 0; j < IＰ弾最大数; j++) {

                        if(ps弾[j].GetValidFlag() == 1) {
                            iループ用現在値２++;
                        }
                        // Validity and state are rechecked for each bullet, so a change made by an
                        // earlier bullet in this loop is seen.
                        if(en敵[i].GetValidFlag() == 1 && en敵[i].GetState() == IＥ状態＿通常 && ps弾[j].HitCheck(en敵[i].GetX(), en敵[i].GetY(), etＥタイプ[en敵[i].GetMyType()].i実ＨサイズＸ, etＥタイプ[en敵[i].GetMyType()].i実ＨサイズＹ, etＥタイプ[en敵[i].GetMyType()].i実半径)) {
                            en敵[i].Damage(pbtＰ弾タイプ[ps弾[j].GetMyType()].i攻撃力, ref i敵使用数);
                            // A capture bullet deals its damage first and then asks the enemy to
                            // check for capture.
                            if(ps弾[j].GetMyType() == IＰ弾＿キャプチャ) en敵[i].CapturedCheck();
                        }

                        //抜ける
                        if(iループ用Ｍａｘ２ == iループ用現在値２) {
                            break;
                        }
                    }
                }

                //敵とプレイヤーのあたり判定
                if(bＰ無敵フラグ == false) {
                    // Contact costs the player the enemy type's attack. DecreaseHP also sets
                    // invincibility, which skips this check for the remaining enemies this frame.
                    if(en敵[i].GetState() == IＥ状態＿通常 && en敵[i].HitCheck(dＰＸ, dＰＹ, IＰ実半径)) {
                        DecreaseHP(etＥタイプ[en敵[i].GetMyType()].i攻撃力);                          //敵の攻撃力をプレイヤーの体力から減らす。
                    }
                }

                //抜ける
                if(iループ用Ｍａｘ == iループ用現在値) {
                    break;
                }
            }
        }

        /// <summary>
        /// Resolves every live enemy bullet. Bullets whose shooter is still the same captured or
        /// united enemy hit normal enemies at reduced damage. All other bullets hit the player or,
        /// on a miss, captured and united enemies at full damage.
        /// </summary>
        public static void Hit_EBullet()                                     //ヒットチェック　敵弾の処理
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;

            int iループ用Ｍａｘ２ = 0;
            int iループ用現在値２ = 0;

            //トータルを保存
            iループ用Ｍａｘ = iＥ弾使用数;

            //ループ用現在値の初期化
            iループ用現在値 = 0;

            // The valid bullet is counted before it may be deleted below, so the early exit
            // against the starting count stays correct.
            for(int i = 0; i < IＥ弾最大数; i++) {

                if(es弾[i].GetValidFlag() == 1) {
                    iループ用現在値++;
                }

                //キャプチャ・ユナイト中の敵が撃った弾は、
                //通常の敵を攻撃する
                if(es弾[i].GetValidFlag() == 1 && en敵[es弾[i].GetEnNum()].GetID() == es弾[i].GetEnID() && en敵[es弾[i].GetEnNum()].GetState() != IＥ状態＿通常) {

                    //トータルを保存
                    iループ用Ｍａｘ２ = i敵使用数;

                    //ループ用現在値の初期化
                    iループ用現在値２ = 0;

                    // The owner test above requires the slot named by the bullet to still hold the
                    // enemy with the bullet's ID. A bullet whose shooter was replaced in that slot
                    // therefore takes the hostile path.
                    for(int j = 0; j < IＥ最大数; j++) {

                        if(en敵[j].GetValidFlag() == 1) {
                            iループ用現在値２++;
                        }

                        if(en敵[j].GetState() == IＥ状態＿通常 && en敵[j].HitCheck(es弾[i].GetX(), es弾[i].GetY(), ebtＥ弾タイプ[es弾[i].GetMyType()].i実半径)) {
                            // Friendly hits deal 40 percent of the bullet type's attack,
                            // truncated: attack 10 gives 4, and attack 2 gives 0. The bullet is
                            // removed at the first enemy it hits.
                            en敵[j].Damage((int)(ebtＥ弾タイプ[es弾[i].GetMyType()].i攻撃力 * Dキャプチャ攻撃減少率), ref i敵使用数);
                            es弾[i].Delete(ref iＥ弾使用数);
                            break;
                        }

                        //抜ける
                        if(iループ用Ｍａｘ２ == iループ用現在値２) {
                            break;
                        }
                    }
                } else {
                    // Hostile bullets are tested only while the player is not invincible, so
                    // during invincibility they also skip the captured enemies below.
                    if(bＰ無敵フラグ == false && es弾[i].GetValidFlag() == 1) {
                        if(es弾[i].HitCheck(dＰＸ, dＰＹ, IＰ実半径, ref iＥ弾使用数)) {
                            DecreaseHP(ebtＥ弾タイプ[es弾[i].GetMyType()].i攻撃力);
                        } else {
                            //プレイヤーに当たらなかった弾は、キャプチャ・ユナイト中の敵を攻撃する
                            iループ用Ｍａｘ２ = i敵使用数;
                            iループ用現在値２ = 0;

                            // A hostile bullet that missed the player deals its full attack to the
                            // first captured or united enemy it touches, and is then removed.
                            for(int j = 0; j < IＥ最大数; j++) {

                                if(en敵[j].GetValidFlag() == 1) {
                                    iループ用現在値２++;
                                }

                                if(en敵[j].GetState() != IＥ状態＿通常 && en敵[j].HitCheck(es弾[i].GetX(), es弾[i].GetY(), ebtＥ弾タイプ[es弾[i].GetMyType()].i実半径)) {
                                    en敵[j].Damage(ebtＥ弾タイプ[es弾[i].GetMyType()].i攻撃力, ref i敵使用数);
                                    es弾[i].Delete(ref iＥ弾使用数);
                                    break;
                                }

                                //抜ける
                                if(iループ用Ｍａｘ２ == iループ用現在値２) {
                                    break;
                                }
                            }
                        }
                    }
                }

                //抜ける
                if(iループ用Ｍａｘ == iループ用現在値) {
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the held pad bits for movement and applies diagonal and slow-move scaling. It
        /// moves the player only if the whole sprite stays inside the field, fires bullets for the
        /// pressed keys, and adds 2 energy (1 on HARD).
        /// </summary>
        public static void P_Act()                                                 //プレイヤー移動行動
        {
            double dＸＬ = 0;
            double dＹＬ = 0;

            // The flags are rebuilt every frame, so holding up and down together cancels to 0.
            i上下フラグ = 0;
            i左右フラグ = 0;
            i低速フラグ = 0;

            //【上】【下】【左】【右】の処理
            if((i入力 & 8) != 0)  i上下フラグ--;
            if((i入力 & 1) != 0)  i上下フラグ++;
            if((i入力 & 2) != 0)  i左右フラグ--;
            if((i入力 & 4) != 0)  i左右フラグ++;

            //斜め移動計算（上下左右同時押し判定込）
            if(i上下フラグ != 0 && i左右フラグ != 0) {
                // Diagonal steps are divided by √2 so the overall speed stays 4. Each axis then
                // moves about 2.83, or about 0.85 at slow speed.
                dＸＬ = dＰ速度 * i左右フラグ / System.Math.Sqrt(2);
                dＹＬ = dＰ速度 * i上下フラグ / System.Math.Sqrt(2);
            } else {
                dＸＬ = dＰ速度 * i左右フラグ;
                dＹＬ = dＰ速度 * i上下フラグ;
            }

            //低速周期及び低速移動意思判定
            if((i入力 & kcキーコンフィグ.iキー[Iキー＿低速移動]) != 0) {
                i低速フラグ = 1;
                dＸＬ *= D低速移動減衰率;
                dＹＬ *= D低速移動減衰率;
            }                               //ＸＬ，ＹＬ．．．低速移動速度の略  

            //ウインドウ内に収まっていれば移動させる
            if(dＰＸ + dＸＬ - IＰＴＨサイズ > 0 && dＰＸ + dＸＬ + IＰＴＨサイズ < I画面幅 && dＰＹ + dＹＬ - IＰＴＨサイズ > 0 && dＰＹ + dＹＬ + IＰＴＨサイズ < I画面高) {
                // The step is all or nothing. If any sprite edge would reach the border, neither
                // axis moves, so sliding along a wall diagonally also stops. For example, x must
                // stay strictly between 32 and 568.
                dＰＸ += dＸＬ;
                dＰＹ += dＹＬ;
            }

            //ａボタン活性化で攻撃(ショット)
            if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿ショット]) != 0 || (iＰ弾フラグ[IＰ弾＿ショット] == 0 && (i入力 & kcキーコンフィグ.iキー[Iキー＿ショット]) != 0)) {
                // Fires on a new press, or on a held key once that type's flag is 0 again.
                // PBulletAdd itself enforces the per-type limit and the energy cost.
                PBulletAdd(IＰ弾＿ショット);
            }

            //ｂボタン活性化で攻撃(レーザー)
            if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿レーザー]) != 0 || (iＰ弾フラグ[IＰ弾＿レーザー] == 0 && (i入力 & kcキーコンフィグ.iキー[Iキー＿レーザー]) != 0)) {
                PBulletAdd(IＰ弾＿レーザー);
            }

            //ｘボタン活性化で攻撃(キャプチャ)
            if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿キャプチャ]) != 0 || (iＰ弾フラグ[IＰ弾＿キャプチャ] == 0 && (i入力 & kcキーコンフィグ.iキー[Iキー＿キャプチャ]) != 0)) {
                PBulletAdd(IＰ弾＿キャプチャ);
            }

            //難易度に応じて
            if(i難易度 == 2) EnergyCharge(IＰＥＮ増加量 / 2);
            else EnergyCharge(IＰＥＮ増加量);
        }

        /// <summary>
        /// Moves each player bullet slot. Move advances the counter passed by reference, and the
        /// loop stops once that counter equals the in-use total saved at the start.
        /// </summary>
        public static void PBullet_Move()                                    //プレイヤー弾の移動処理
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;

            //トータルを保存
            iループ用Ｍａｘ = iＰ弾使用数計;

            //ループ用現在値の初期化
            iループ用現在値 = 0;

            for(int i = 0; i < IＰ弾最大数; i++) {

                //移動処理
                ps弾[i].Move(ref iループ用現在値);

                //抜ける
                if(iループ用Ｍａｘ == iループ用現在値) {
                    break;
                }
            }
        }

        /// <summary>
        /// Moves each enemy slot using the player position and then lets it shoot. It uses the same
        /// early exit as the other pool loops.
        /// </summary>
        public static void E_Act()                                                 //敵の移動と行動状態設定
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;

            //トータルを保存
            iループ用Ｍａｘ = i敵使用数;

            //ループ用現在値の初期化
            iループ用現在値 = 0;

            for(int i = 0; i < IＥ最大数; i++) {
                en敵[i].Move(ref iループ用現在値, ref i敵使用数, dＰＸ, dＰＹ);

                en敵[i].Shot(dＰＸ, dＰＹ);

                //抜ける
                if(iループ用Ｍａｘ == iループ用現在値) {
                    break;
                }
            }
        }

        /// <summary>
        /// Moves each enemy bullet slot. The pool count is passed by reference so an entry can
        /// update it, while the break compares against the starting count.
        /// </summary>
        public static void EBullet_Move()                                    //敵弾の移動処理
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;

            //トータルを保存
            iループ用Ｍａｘ = iＥ弾使用数;

            //ループ用現在値の初期化
            iループ用現在値 = 0;

            for(int i = 0; i < IＥ弾最大数; i++) {
                es弾[i].Move(ref iループ用現在値, ref iＥ弾使用数);

                //抜ける
                if(iループ用Ｍａｘ == iループ用現在値) {
                    break;
                }
            }
        }

        /// <summary>
        /// Runs every roll entry scheduled for the current second and frame count, in file order,
        /// so entries sharing a time run in the same frame. Only the entry at iロールＩＤＸ is compared,
        /// so entries must be in time order. An entry with text イベント3 sets iイベント番号 to 3 and
        /// switches to the event state.
        /// </summary>
        public static void RolePlay()                                        //ロール上の敵と、イベント呼び出し
        {
            int iＥ番号 = 0;

            while(bロールフラグ && rlロール[iロールＩＤＸ].i秒 == i時間
                                && rlロール[iロールＩＤＸ].iカウント == i時間カウンタ) {

                //ロールにイベントがあるなら
                if(rlロール[iロールＩＤＸ].sイベント.IndexOf("イベント") != -1) {
                    // int.Parse throws if the text left after removing the word is not a number.
                    iイベント番号 = int.Parse(rlロール[iロールＩＤＸ].sイベント.Replace("イベント", string.Empty));
                    EventInit();
                    iゲーム状態 = I状態＿イベント;
                } else {
                    // EnemyAdd returns IＥ最大数 when no slot is free.
                    iＥ番号 = EnemyAdd(rlロール[iロールＩＤＸ].iＸ, rlロール[iロールＩＤＸ].iＹ, rlロール[iロールＩＤＸ].iタイプ);

                    //出す敵がボスならフラグにしとく
                    // A boss that finds no free slot is not added, like any other enemy.
                    if(rlロール[iロールＩＤＸ].sイベント.IndexOf("ボス") != -1 && iＥ番号 < IＥ最大数) {
                        bボス戦フラグ = true;
                        iボス番号 = iＥ番号;
                    }
                }

                //タイミングを更新
                iロールＩＤＸ++;
            }
        }
        /// <summary>
        /// Advances each explosion slot. The pool count is passed by reference, and the loop stops
        /// at the count saved at the start.
        /// </summary>
        public static void Explode()
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;

            iループ用Ｍａｘ = i爆発使用数;

            iループ用現在値 = 0;

            for(int i = 0; i < I爆発最大数; i++) {

                ex爆発[i].Explode(ref iループ用現在値, ref i爆発使用数);

                //抜ける
                if(iループ用Ｍａｘ == iループ用現在値) {
                    break;
                }
            }
        }

        /// <summary>
        /// Advances each text pop over the full 50-slot array, with the same early exit against the
        /// starting count.
        /// </summary>
        public static void Popup()
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;

            iループ用Ｍａｘ = iポップ使用数;

            iループ用現在値 = 0;

            for(int i = 0; i < poポップ.Length; i++) {

                poポップ[i].Move(ref iループ用現在値, ref iポップ使用数);

                //抜ける
                if(iループ用Ｍａｘ == iループ用現在値) {
                    break;
                }
            }
        }

        /// <summary>
        /// Moves live stars and frees any that leave the 600 by 600 field, then may add a new star.
        /// </summary>
        public static void ShootingStar()
        {
            int iループ用Ｍａｘ = i星使用数;
            int iループ用現在値 = 0;

            for(int i = 0; i < I星最大数; i++) {

                // Live stars are counted against the count saved before any were freed this frame,
                // so the freed ones still count toward the break.
                if(st星[i].i使用中フラグ == 1) {
                    st星[i].dＸ += st星[i].d速度Ｘ;
                    st星[i].dＹ += st星[i].d速度Ｙ;
                    if(st星[i].dＸ < 0 || st星[i].dＸ > I画面幅
                        || st星[i].dＹ < 0 || st星[i].dＹ > I画面高) {
                        st星[i].i使用中フラグ = 0;
                        i星使用数--;
                    }
                    iループ用現在値++;

                    if(iループ用Ｍａｘ == iループ用現在値) {
                        break;
                    }
                }
            }
            // A star is added only in odd seconds and only on counts divisible by 40, which gives
            // counts 0 and 40, two stars per odd second.
            if(i時間 % 2 == 1 && i時間カウンタ % 40 == 0) {
                StarAdd();
            }
        }

        /// <summary>
        /// Fires one bullet of the given type, or two for the laser, when fewer than the type's
        /// maximum are alive and energy exceeds the cost. Each bullet takes the first free pool
        /// slot. Energy is charged once per call if at least one bullet was placed, and never on
        /// EASY.
        /// </summary>
        public static void PBulletAdd(int iＰ選択弾タイプ)                          //プレイヤー弾追加
        {
            int i空き番号;
            int i発射数;
            double d出力Ｘ;
            double d出力Ｙ;
            bool bＥＮ使用フラグ = false;

            // The limit and the energy are checked once before the loop, so both laser bullets are
            // placed when the count is one under the limit. Energy must be strictly greater than
            // the cost: with cost 100 and 100 energy, nothing fires.
            if(iＰ弾使用数[iＰ選択弾タイプ] < pbtＰ弾タイプ[iＰ選択弾タイプ].i最大数
                && iＰＥＮ > pbtＰ弾タイプ[iＰ選択弾タイプ].iエネルギー) {

                if(iＰ選択弾タイプ == IＰ弾＿レーザー) {
                    i発射数 = 2;
                } else {
                    i発射数 = 1;
                }

                for(int i = 0; i < i発射数; i++) {
                    //レーザーの場合出力を調整
                    if(iＰ選択弾タイプ == IＰ弾＿レーザー) {
                        if(i == 0) {
                            // The laser muzzles sit 32 pixels to either side of the player centre,
                            // at the same y.
                            d出力Ｘ = dＰＸ - IＰＴＨサイズ;
                        } else {
                            d出力Ｘ = dＰＸ + IＰＴＨサイズ;
                        }
                        d出力Ｙ = dＰＹ;
                    } else {
                        d出力Ｘ = dＰＸ;
                        d出力Ｙ = dＰＹ;
                    }

                    //空き領域を探す
                    for(i空き番号 = 0; i空き番号 < IＰ弾最大数; i空き番号++) {
                        if(ps弾[i空き番号].GetValidFlag() == 0) {
                            break;
                        }
                    }

                    //空き領域があれば更新
                    if(i空き番号 < IＰ弾最大数) {
                        // A full pool skips this bullet without notice. The type's flag and
                        // counter reset only when a bullet is placed.
                        iＰ弾フラグ[iＰ選択弾タイプ] = 1;
                        iＰ弾カウンタ[iＰ選択弾タイプ] = 0;

                        //初期設定
                        ps弾[i空き番号].Init(d出力Ｘ, d出力Ｙ, iＰ選択弾タイプ);
                        iＰ弾使用数[iＰ選択弾タイプ]++;
                        iＰ弾使用数計++;

                        bＥＮ使用フラグ = true;
                    }
                }
            }

            //難易度イージーの場合、プレイヤーエネルギーを消費しない
            if(bＥＮ使用フラグ && i難易度 != 0) {
                // One charge covers the laser's pair. For example, a cost of 30 takes 30 energy
                // for two bullets.
                iＰＥＮ -= pbtＰ弾タイプ[iＰ選択弾タイプ].iエネルギー;
            }

        }

        /// <summary>
        /// Lowers the per-type and total live counts. It has to be called once for each bullet that
        /// leaves the pool, or PBulletAdd's limit and the early exits no longer match the pool.
        /// </summary>
        public static void PBulletDelete(int iＰ選択弾タイプ)                       //プレイヤー弾削除
        {
            iＰ弾使用数[iＰ選択弾タイプ]--;
            iＰ弾使用数計--;
        }

        /// <summary>
        /// Places an enemy of the given type in the first free slot, passing its slot index, a new
        /// ID and the player position, and returns the slot. When every slot is taken, nothing is
        /// added and the return is 20 (IＥ最大数).
        /// </summary>
        public static int EnemyAdd(int wiＸ, int wiＹ, int wiタイプ)                //敵追加
        {
            int i空き番号 = 0;

            //空いてる枝を探す
            for(i空き番号 = 0; i空き番号 < IＥ最大数; i空き番号++) {
                if(en敵[i空き番号].GetValidFlag() == 0) {
                    break;
                }
            }

            //空いてる枝があったら枝を更新
            if(i空き番号 < IＥ最大数) {
                en敵[i空き番号].Init(wiＸ, wiＹ, wiタイプ, i空き番号, i敵ＩＤ,dＰＸ,dＰＹ);
                i敵使用数++;
                i敵ＩＤ++;
            }
            return i空き番号;
        }

        /// <summary>
        /// Links the first free capture slot to an enemy index and returns that slot, or returns -1
        /// when all 8 slots are in use.
        /// </summary>
        public static int CaptureAdd(int wiＥ番号)                                 //キャプチャー追加
        {
            int i空き番号 = 0;

            //空いてる枝を探す
            for(i空き番号 = 0; i空き番号 < Iキャプチャ最大数; i空き番号++) {
                if(cpキャプチャ[i空き番号].i使用中フラグ == 0) {
                    break;
                }
            }

            //空いてる枝があったら枝を更新
            if(i空き番号 < Iキャプチャ最大数) {
                cpキャプチャ[i空き番号].i使用中フラグ = 1;
                cpキャプチャ[i空き番号].iＥ番号 = wiＥ番号;
                iキャプチャ使用数++;
                return i空き番号;
            } else return -1;
        }

        /// <summary>
        /// Frees a slot once. Calling it on a slot that is already free leaves the count unchanged.
        /// </summary>
        public static void CaptureDelete(int wiキャプチャ番号)                      //キャプチャー削除
        {
            if(cpキャプチャ[wiキャプチャ番号].i使用中フラグ == 1) {
                cpキャプチャ[wiキャプチャ番号].i使用中フラグ = 0;
                iキャプチャ使用数--;
            }
        }

        /// <summary>
        /// Adds 50 explosion entries of one type at the same point, each in the first free slot.
        /// Once the 1000-entry pool fills, the remaining entries are dropped.
        /// </summary>
        public static void ExplosionAdd(double wdＸ, double wdＹ, int wiタイプ)     //爆発追加
        {
            int i空き番号 = 0;

            for(int i = 0; i < I爆発単位数; i++) {
                //空いてる枝を探す
                for(i空き番号 = 0; i空き番号 < I爆発最大数; i空き番号++) {
                    if(ex爆発[i空き番号].GetValidFlag() == 0) {
                        break;
                    }
                }

                //空いてる枝があったら枝を更新
                if(i空き番号 < I爆発最大数) {
                    ex爆発[i空き番号].Init(wdＸ, wdＹ, wiタイプ);
                    i爆発使用数++;
                }
            }
        }

        /// <summary>
        /// Adds one text pop in the first free of 50 slots, or drops it when all slots are in use.
        /// </summary>
        public static void PopAdd(int wiＸ, int wiＹ, string ws文字, int wi色)     //ダメ追加
        {
            int i空き番号 = 0;

            //空いてる枝を探して
            for(i空き番号 = 0; i空き番号 < Iポップ最大数; i空き番号++) {
                if(poポップ[i空き番号].GetValidFlag() == 0) {
                    break;
                }
            }

            //空いてる枝があれば更新
            if(i空き番号 < Iポップ最大数) {
                poポップ[i空き番号].Init(wiＸ, wiＹ, ws文字, wi色);
                iポップ使用数++;
            }
        }

        /// <summary>
        /// Starts a star at a random x from 25 to 575 on row 1, falling straight down. Its speed is
        /// (i時間 + 1) / 60 pixels per frame, capped at 5: 1.0 at second 59, and the cap from second
        /// 299.
        /// </summary>
        public static void StarAdd()                                               //星追加
        {
            int i空きポインタ;

            for(i空きポインタ = 0; i空きポインタ < I星最大数; i空きポインタ++) {
                if(st星[i空きポインタ].i使用中フラグ == 0) {
                    break;
                }
            }
            if(i空きポインタ < I星最大数) {
                st星[i空きポインタ].i使用中フラグ = 1;
                st星[i空きポインタ].dＸ = 25 + DX.GetRand(550);
                st星[i空きポインタ].dＹ = 1;
                st星[i空きポインタ].d速度Ｘ = 0;
                st星[i空きポインタ].d速度Ｙ = (i時間 + 1) / 60.0;
                if(st星[i空きポインタ].d速度Ｙ > 5) st星[i空きポインタ].d速度Ｙ = 5;
                i星使用数++;
            }
        }

        /// <summary>
        /// Finds the normal-state enemy farthest from the reference point and writes its position
        /// to wdＸ, wdＹ. Returns false and leaves both untouched when no such enemy lies farther
        /// than 0. For example, enemies 3 and 5 pixels away give the one at 5.
        /// </summary>
        public static bool SearchECoordinate(double wd基準Ｘ, double wd基準Ｙ, ref double wdＸ, ref double wdＹ)                                                       //最も遠方にいる敵の座標を返す
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;
            double d距離 = 0;
            double d遠方距離 = 0;

            //トータルを保存
            iループ用Ｍａｘ = i敵使用数;

            //ループ用現在値の初期化
            iループ用現在値 = 0;

            for(int i = 0; i < IＥ最大数; i++) {
                if(en敵[i].GetValidFlag() == 1) {
                    iループ用現在値++;
                }
                if(en敵[i].GetValidFlag() == 1 && en敵[i].GetState() == IＥ状態＿通常) {
                    // The squared distance is enough for comparing, because taking the root keeps
                    // the order.
                    d距離 = System.Math.Pow(wd基準Ｘ - en敵[i].GetX(),2) + System.Math.Pow(wd基準Ｙ - en敵[i].GetY(),2);

                    if(d距離 > d遠方距離) {
                        d遠方距離 = d距離;
                        wdＸ = en敵[i].GetX();
                        wdＹ = en敵[i].GetY();
                    }
                }

                //抜ける
                if(iループ用Ｍａｘ == iループ用現在値) {
                    break;
                }
            }

            //多分、対象がない時用
            if(d遠方距離 > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the angle in radians from the reference point to the farthest normal enemy. With
        /// none, it returns -π/2, which points straight up because y grows downward on screen.
        /// </summary>
        public static double SearchEAngle(double wd基準Ｘ, double wd基準Ｙ)
        {
            double d攻撃対象Ｘ = 0;
            double d攻撃対象Ｙ = 0;

            //最も遠方な敵の座標を取得
            if(SearchECoordinate(wd基準Ｘ, wd基準Ｙ, ref d攻撃対象Ｘ, ref d攻撃対象Ｙ)) {
                //その敵までの角度を取得
                return System.Math.Atan2(d攻撃対象Ｙ - wd基準Ｙ, d攻撃対象Ｘ - wd基準Ｘ);
            } else {
                //真上向け
                return -System.Math.PI / 2;
            }
        }

        /// <summary>
        /// Turns every enemy bullet into an explosion of random type, then destroys every enemy
        /// except the one at iボス番号, each with its type's explosion.
        /// </summary>
        public static void All_Explosion()                                  //じゃじゃーんって全部攻撃
        {
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;
            int iランダム値 = 0;

            //全ての敵弾を爆発させる
            iループ用Ｍａｘ = iＥ弾使用数;
            iループ用現在値 = 0;

            for(int i = 0; i < IＥ弾最大数; i++) {
                if(es弾[i].Delete(ref iＥ弾使用数)) {
                    // GetRand(1) yields 0 or 1, one of the two explosion types.
                    iランダム値 = DX.GetRand(I爆発種類 - 1);
                    ExplosionAdd(es弾[i].GetX(), es弾[i].GetY(), iランダム値);
                }

                if(iループ用Ｍａｘ == iループ用現在値)
                    break;
            }

            //敵を全消去
            iループ用Ｍａｘ = i敵使用数;
            iループ用現在値 = 0;

            for(int i = 0; i < IＥ最大数; i++) {
                if(i != iボス番号 && en敵[i].Delete(ref i敵使用数)) {
                    ExplosionAdd(en敵[i].GetX(), en敵[i].GetY(), etＥタイプ[en敵[i].GetMyType()].i爆発タイプ);
                }

                if(iループ用Ｍａｘ == iループ用現在値)
                    break;
            }
        }

        /// <summary>
        /// Subtracts from HP and clamps it to the range 0 to 200, so a negative amount heals up to
        /// the maximum. At 0 it loads the game-over event and switches to the event state. Every
        /// call also restarts invincibility from counter 0 and flags the damage sound.
        /// </summary>
        public static void DecreaseHP(int i減少値)                            //プレイヤーのHPを減らす
        {
            iＰＨＰ -= i減少値;

            if(iＰＨＰ > IＰ最大ＨＰ) iＰＨＰ = IＰ最大ＨＰ;
            if(iＰＨＰ <= 0) {
                iＰＨＰ = 0;
                iイベント番号 = Iイベント＿ゲームオーバー;
                EventInit();
                iゲーム状態 = I状態＿イベント;
            }

            bＰ無敵フラグ = true;
            iＰ無敵カウンタ = 0;

            //「被弾したぜ！」の音を鳴らす
            seＳＥ.FlagOn(IＳＥ＿Ｐダメージ);
        }

        /// <summary>
        /// Adds energy and clamps it at 1000.
        /// </summary>
        public static void EnergyCharge(int i増加量)                          //プレイヤーのエネルギーを増やす
        {
            iＰＥＮ += i増加量;
            if(iＰＥＮ > IＰ最大ＥＮ) iＰＥＮ = IＰ最大ＥＮ;
        }

        /// <summary>
        /// Adds to the score and raises the high score whenever the score passes it.
        /// </summary>
        public static void ScoreAdd(int i加算スコア)
        {
            iスコア += i加算スコア;

            //１０桁制限
            if(iスコア >= System.Math.Pow(10, Iスコア桁数)) {
                iスコア = (int)System.Math.Pow(10, Iスコア桁数) - 1;
            }

            if(iハイスコア < iスコア) {
                iハイスコア = iスコア;
            }
        }

        /// <summary>
        /// Moves the text cursor to the start of the next row. Past the fifth row, it shifts rows 1
        /// to 4 up, blanks the last row and keeps the cursor there, so a new line at row 4 scrolls
        /// and stays at row 4.
        /// </summary>
        private static void Kaigyou()
        {
            i描画カーソルＹ++;
            i描画カーソルＸ = 0;
            if(i描画カーソルＹ >= Iテキストバッファ高) {
                for(int i = 1; i < Iテキストバッファ高; i++) {
                    sテキストバッファ[i - 1] = sテキストバッファ[i];
                }
                sテキストバッファ[Iテキストバッファ高-1] = String.Empty;
                i描画カーソルＹ--;
            }
        }

        /// <summary>
        /// Draws one play frame from back to front: backgrounds and stars, the moon before a boss,
        /// enemies, explosions, player, pops, player and enemy bullets, and the boss bar. It then
        /// draws the side frame with scores and gauges, the capture guides, and the overlay for the
        /// current game state, and flips.
        /// </summary>
        private static void DrawActScreen()
        {
            //全体描画
            int iループ用Ｍａｘ = 0;
            int iループ用現在値 = 0;

            // Pose row in iプレイヤーＧＨ: 1 when moving left, 2 when moving right, otherwise 0.
            int iプレイヤー状態 = 0;
            int i変化量 = 0;
            int i背景移動 = 0;

            //バックバッファ初期化
            DX.ClearDrawScreen();

            // The background scrolls by one pixel every 15 frames of play, capped at the screen
            // height. For example at 10 seconds and count 30 it is (600 + 30) / 15 = 42.
            i背景移動 = ((i時間 * I最大時間カウンタ) + i時間カウンタ) / 15;
            if(i背景移動 > I画面高) i背景移動 = I画面高;

            // Space sits one screen above the earth image, and both slide down together, so the
            // earth leaves at the bottom as space fills in.
            DX.DrawGraph(IマップベースＸ, i背景移動 - I画面高, i背景ＧＨ[IＧＨ背＿宇宙], DX.FALSE);
            StarDraw();
            DX.DrawGraph(IマップベースＸ, i背景移動, i背景ＧＨ[IＧＨ背＿地球], DX.FALSE);

            //モーニング・ムーン
            if(!bボス戦フラグ) {
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 127);
                // The moon's half-size grows by 170 pixels over 120 seconds of play. For example at
                // 60 seconds it is 85.
                i変化量 = 170 * i時間 / 120;
                // The half-transparent moon is centred at (300, 50) and is hidden once a boss
                // fight starts.
                DX.DrawExtendGraph(300 - i変化量, 50 - i変化量, 300 + i変化量, 50 + i変化量, i敵ＧＨ[8, 0], DX.TRUE);
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
            }
            //敵描画
            iループ用Ｍａｘ = i敵使用数;
            iループ用現在値 = 0;

            //現在の敵使用中数分ループを回す(可能性が存在しない場合時短処理)
            for(int i = 0; i < IＥ最大数; i++) {
                en敵[i].Draw(ref iループ用現在値);
                if(iループ用Ｍａｘ == iループ用現在値) break;
            }

            //爆発描画
            iループ用Ｍａｘ = i爆発使用数;
            iループ用現在値 = 0;

            for(int i = 0; i < I爆発最大数; i++) {
                ex爆発[i].Draw(ref iループ用現在値);
                if(iループ用Ｍａｘ == iループ用現在値) break;
            }

            //プレイヤー枝分かれ
            if(i左右フラグ == -1) {
                iプレイヤー状態 = 1;
            } else if(i左右フラグ == 1) {
                iプレイヤー状態 = 2;
            } else {
                iプレイヤー状態 = 0;
            }

            //(プレイヤー羽挟み：変化してはためく)
            i変化量 = i時間カウンタ / 15 % 2;

            // The wing frame alternates every 15 counts: count 20 gives 20 / 15 % 2 = 1, and count
            // 35 gives 0.
            if(bＰ無敵フラグ) DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 127);  //プレイヤー画像描画
            DX.DrawGraph((int)(dＰＸ - IＰＴＨサイズ), (int)(dＰＹ - IＰＴＨサイズ), iプレイヤーＧＨ[iプレイヤー状態, i変化量], DX.TRUE);
            // The slow-move marker is drawn 4 pixels up and left of the player centre.
            if(i低速フラグ == 1)
                DX.DrawGraph((int)(dＰＸ - 4), (int)(dＰＹ - 4), iプレイヤーＧＨ[3, i変化量], DX.TRUE);
            if(bＰ無敵フラグ) DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);

            //ダメージポップ描画
            iループ用Ｍａｘ = iポップ使用数;
            iループ用現在値 = 0;

            for(int i = 0; i < Iポップ最大数; i++) {
                poポップ[i].Draw(ref iループ用現在値);
                if(iループ用Ｍａｘ == iループ用現在値) break;
            }

            //プレイヤー弾描画
            iループ用Ｍａｘ = iＰ弾使用数計;
            iループ用現在値 = 0;

            for(int i = 0; i < IＰ弾最大数; i++) {
                ps弾[i].Draw(ref iループ用現在値);
                if(iループ用Ｍａｘ == iループ用現在値) break;
            }

            //敵弾
            iループ用Ｍａｘ = iＥ弾使用数;
            iループ用現在値 = 0;

            for(int i = 0; i < IＥ弾最大数; i++) {
                es弾[i].Draw(ref iループ用現在値);
                if(iループ用Ｍａｘ == iループ用現在値) break;
            }

            //ボスＨＰ
            if(bボス戦フラグ) {
                // The bar width is 580 pixels times the boss's share of its type's HP. For
                // example, 300 of 1200 HP draws 145 pixels.
                DX.DrawRectGraph(10, 10, 0, 0, 580 * en敵[iボス番号].GetHP() / etＥタイプ[en敵[iボス番号].GetMyType()].iＨＰ, 5, i汎用ＧＨ[IＧＨ汎＿ボスＨＰバー], 0, 0);
            }

            //ゲーム枠描画
            DX.DrawGraph(I枠ベースＸ, I枠ベースＹ, i汎用ＧＨ[IＧＨ汎＿枠右], DX.FALSE);

            //得点表示
            NumDraw(iハイスコア, I枠ベースＸ + 25, 40, Iスコア桁数);
            NumDraw(iスコア, I枠ベースＸ + 25, 90, Iスコア桁数);

            //ゲージ描画
            DX.DrawRectGraph(I枠ベースＸ + 25, 145, 0, 0, 150 * iＰＨＰ / IＰ最大ＨＰ, 20, i汎用ＧＨ[IＧＨ汎＿ＰＨＰバー], 0, 0);
            // Both gauges are 150 pixels when full. 66 HP of 200 draws 49 pixels, and 500 energy
            // of 1000 draws 75.
            DX.DrawRectGraph(I枠ベースＸ + 25, 190, 0, 0, 150 * iＰＥＮ / IＰ最大ＥＮ, 20, i汎用ＧＨ[IＧＨ汎＿ＰＥＮバー], 0, 0);

            //キャプチャーガイド
            iループ用Ｍａｘ = iキャプチャ使用数;
            iループ用現在値 = 0;

            for(int i = 0; i < Iキャプチャ最大数; i++) {
                if(cpキャプチャ[i].i使用中フラグ == 1) {
                    // Gauge rows are spaced by 40 pixels per capture slot.
                    DX.DrawString(I枠ベースＸ + 30, 260 + 40 * i, etＥタイプ[en敵[cpキャプチャ[i].iＥ番号].GetMyType()].s名称, DX.GetColor(255, 255, 255));
                    // The enemy HP bar is drawn one pixel per HP point.
                    DX.DrawRectGraph(I枠ベースＸ + 40, 280 + 40 * i, 0, 0, en敵[cpキャプチャ[i].iＥ番号].GetHP(), 8, i汎用ＧＨ[IＧＨ汎＿ＥＨＰバー], 0, 0);
                    iループ用現在値++;
                    if(iループ用Ｍａｘ == iループ用現在値) break;
                }
            }

            // Overlay by game state: the event window with face and five text rows, the pause
            // menu, the result sheet, or the game-over box.
            if(iゲーム状態 == I状態＿イベント) {
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128);
                DX.DrawGraph(I窓ベースＸ, I窓ベースＹ, i汎用ＧＨ[IＧＨ汎＿イベント窓], DX.TRUE);
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
                if(iイベントキャラ == 0) {
                    DX.DrawExtendGraph(I窓ベースＸ + 5, I窓ベースＹ + 20, I窓ベースＸ + 5 + 64, I窓ベースＹ + 20 + 64, iＰ表情ＧＨ[iイベントＣタイプ], DX.TRUE);
                }

                for(int i = 0; i < Iテキストバッファ高; i++) {
                    DX.DrawString(I窓ベースＸ + 75, I窓ベースＹ + 10 + i * 17, sテキストバッファ[i], DX.GetColor(255, 255, 255));
                }
                if(bキーウェイトフラグ) {
                    // The marker toggles once the counter passes 10, so it shows for 11 frames and
                    // then hides for 11.
                    if(i点滅カウンタ > I点滅時間) {
                        i点滅カウンタ = 0;
                        b点滅スイッチ = !b点滅スイッチ;
                    }
                    i点滅カウンタ++;
                    if(b点滅スイッチ) {
                        DX.DrawString(I窓ベースＸ + 75 + i描画カーソルＸ * 17, I窓ベースＹ + 10 + i描画カーソルＹ * 17, "▼", DX.GetColor(255, 255, 255));
                    }
                }
            } else if(iゲーム状態 == I状態＿ポーズ) {
                DX.DrawBox(200, I窓ベースＹ, 400, I窓ベースＹ + 100, DX.GetColor(0, 0, 0), DX.TRUE);
                DX.DrawString(250, I窓ベースＹ + 10, "ＰＡＵＳＥ", DX.GetColor(255, 255, 0));
                DX.DrawString(250, I窓ベースＹ + 40, "ゲームに戻る", DX.GetColor(255, 255, 255));
                DX.DrawString(250, I窓ベースＹ + 70, "タイトルに戻る", DX.GetColor(255, 255, 255));
                DX.DrawString(220, I窓ベースＹ + 40 + 30 * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
            } else if(iゲーム状態 == I状態＿ゲームクリア) {
                DX.DrawGraph(150, 150, i汎用ＧＨ[IＧＨ汎＿結果窓], DX.FALSE);
                NumDraw(iＰ撃破数, 325, 240, I撃破桁数);
                NumDraw(iＰキャプチャ数, 325, 295, Iキャプチャ桁数);
                NumDraw(i時間, 310, 350, I秒桁数);
                // Two-digit fraction of a second: frames are scaled by 99 / 60, so count 30 shows
                // 49.
                NumDraw(i時間カウンタ * 99 / I最大時間カウンタ, 400, 350, I秒以下桁数);
                if(iクリアカウンタ >= I最大クリアカウンタ)
                    DX.DrawString(200, 405, "決定キーを押して下さい", DX.GetColor(255, 255, 255));
            } else if(iゲーム状態 == I状態＿ゲームオーバー) {
                DX.DrawBox(190, I窓ベースＹ, 410, I窓ベースＹ + 100, DX.GetColor(0, 0, 0), DX.TRUE);
                DX.DrawString(215, I窓ベースＹ + 10, "ＧＡＭＥ　ＯＶＥＲ", DX.GetColor(255, 255, 0));
                // The choices and arrow appear only after the game-over counter reaches 60.
                if(iオーバーカウンタ >= I最大オーバーカウンタ) {
                    DX.DrawString(215, I窓ベースＹ + 40, "     リトライ     ", DX.GetColor(255, 255, 255));
                    DX.DrawString(215, I窓ベースＹ + 70, "     タイトルに戻る", DX.GetColor(255, 255, 255));
                    DX.DrawString(225, I窓ベースＹ + 40 + 30 * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
                }
            }

            //バックバッファの内容を表画面に
            DX.ScreenFlip();
        }

        /// <summary>
        /// Draws the live stars, using the first star image for frame counts under 30 and the
        /// second from 30 on. It stops once the live count is reached.
        /// </summary>
        public static void StarDraw()
        {
            int iループ用Ｍａｘ = i星使用数;
            int iループ用現在値 = 0;

            int i描画形状 = 0;

            //描画形状決め
            if(i時間カウンタ < 30) {
                i描画形状 = IＧＨ背＿星１;
            } else {
                i描画形状 = IＧＨ背＿星２;
            }

            for(int i = 0; i < I星最大数; i++) {
                if(st星[i].i使用中フラグ == 1) {
                    DX.DrawGraph((int)st星[i].dＸ, (int)st星[i].dＹ, i背景ＧＨ[i描画形状], DX.TRUE);
                    iループ用現在値++;
                    if(iループ用Ｍａｘ == iループ用現在値) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws a number right-aligned in a fixed field of digit images, padded with zeros on the
        /// left; digits beyond the field width are not drawn. For example, 42 with width 4 gives a
        /// digit count of 1. Positions 0 and 1 draw 2 and 4 from the right, and positions 2 and 3
        /// draw 0, showing 0042.
        /// </summary>
        private static void NumDraw(int i数値, int iＸ, int iＹ, int i最大桁数)
        {
            int i桁数 = 0;
            int i数値画像 = 0;

            //桁数計算
            int n = 10;
            // i桁数 ends as the number of digits minus one: 42 gives 1, and 1000 gives 3.
            while(n <= i数値) {
                i桁数++;
                n *= 10;
            }

            //数値画像を出す
            for(int i = 0; i < i最大桁数; i++) {
                if(i > i桁数) {
                    i数値画像 = 0;
                } else {
                    i数値画像 = i数値 % 10;
                }

                DX.DrawGraph(iＸ + (i最大桁数 - 1 - i) * I数値画像幅, iＹ, i数字ＧＨ[i数値画像], DX.FALSE);
                i数値 /= 10;
            }
        }

        /// <summary>
        /// Clears the player bullet table, then reads PBulletType.csv as Shift_JIS, one
        /// comma-separated row per type in file order. Reading stops at the first row whose first
        /// field is empty after removing quotes, and rows starting with # are skipped. Columns 1 to
        /// 13 fill name, image, maximum count, counter, hit sizes, real half sizes, radius, speed,
        /// attack, durability and energy cost. Any exception shows a message and returns -1, for
        /// example a bad number, a missing column or more than 3 rows.
        /// </summary>
        private static int ReadPBulletTypeData()                      //プレイヤー弾タイプを読み込む
        {
            FileStream fsデータ;
            StreamReader srデータ;
            string[] sデータ;
            int iループ用Ｍａｘ = 0;

            for(int i = 0; i < IＰ弾タイプ最大数; i++) {
                pbtＰ弾タイプ[i].s名称 = string.Empty;
                pbtＰ弾タイプ[i].iＧＨ番号 = 0;
                pbtＰ弾タイプ[i].i最大数 = 0;
                pbtＰ弾タイプ[i].i最大カウンタ = 0;
                pbtＰ弾タイプ[i].iＨサイズＸ = 0;
                pbtＰ弾タイプ[i].iＨサイズＹ = 0;
                pbtＰ弾タイプ[i].i実ＨサイズＸ = 0;
                pbtＰ弾タイプ[i].i実ＨサイズＹ = 0;
                pbtＰ弾タイプ[i].i実半径 = 0;
                pbtＰ弾タイプ[i].d速度 = 0;
                pbtＰ弾タイプ[i].i攻撃力 = 0;
                pbtＰ弾タイプ[i].i耐久力 = 0;
                pbtＰ弾タイプ[i].iエネルギー = 0;
            }

            //実際の読み込み
            try {
                // The using blocks close the file even when an exception is caught below.
                using(fsデータ = new FileStream(Sデータフォルダ + "PBulletType.csv", FileMode.Open, FileAccess.Read))
                using(srデータ = new StreamReader(fsデータ, Encoding.GetEncoding("Shift_JIS"))) {

                    //ストリームの最後まで読み込む
                    while(srデータ.Peek() != -1) {

                        //テキストを読み込む
                        sデータ = srデータ.ReadLine().Split(',');

                        //空白があったらそこで終わらせる
                        if(sデータ[0].Replace("\"", string.Empty) == string.Empty) break;

                        //コメントアウト行でないなら
                        if(sデータ[0].Replace("\"", string.Empty).Substring(0, 1) != "#") {
                            pbtＰ弾タイプ[iループ用Ｍａｘ].s名称 = sデータ[1];
                            pbtＰ弾タイプ[iループ用Ｍａｘ].iＧＨ番号 = int.Parse(sデータ[2]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].i最大数 = int.Parse(sデータ[3]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].i最大カウンタ = int.Parse(sデータ[4]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].iＨサイズＸ = int.Parse(sデータ[5]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].iＨサイズＹ = int.Parse(sデータ[6]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].i実ＨサイズＸ = int.Parse(sデータ[7]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].i実ＨサイズＹ = int.Parse(sデータ[8]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].i実半径 = int.Parse(sデータ[9]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].d速度 = double.Parse(sデータ[10]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].i攻撃力 = int.Parse(sデータ[11]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].i耐久力 = int.Parse(sデータ[12]);
                            pbtＰ弾タイプ[iループ用Ｍａｘ].iエネルギー = int.Parse(sデータ[13]);
                            iループ用Ｍａｘ++;
                        }
                    }
                }
            } catch(FileNotFoundException) {
                MessageBox.Show("プレイヤー弾タイプデータが存在しません", "エラー");
                return -1;
            } catch(Exception e) {
                MessageBox.Show("プレイヤー弾タイプデータ読み込み失敗\n" + e.ToString(), "エラー");
                return -1;
            }
            //ファイルクローズ
            srデータ.Close();
            fsデータ.Close();

            return 0;
        }

        /// <summary>
        /// Reads EType.csv with the same row rules. Columns: 1 image, 2 HP, 3 to 8 the move type
        /// and cycle pairs, 9 to 14 the barrage type and cycle pairs, 15 explosion type, 16 and 17
        /// hit size, 18 and 19 real half size, 20 radius, 21 attack, 22 score, 23 name. More than
        /// 17 rows fail with -1.
        /// </summary>
        private static int ReadETypeData()                        //敵タイプデータを読み込む
        {
            FileStream fsデータ;
            StreamReader srデータ;
            string[] sデータ;
            int iループ用Ｍａｘ = 0;
            int iループ用現在値ＩＤＸ = 0;

            // Every type gets fresh zeroed arrays, so types missing from the file keep zeros in
            // all their slots.
            for(int i = 0; i < IＥタイプ最大数; i++) {
                etＥタイプ[i].iＧＨ番号 = 0;
                etＥタイプ[i].iＨＰ = 0;
                etＥタイプ[i].i移動タイプ = new int[IＥ移動保持最大数];
                etＥタイプ[i].i移動サイクル = new int[IＥ移動保持最大数];
                for(int j = 0; j < IＥ移動保持最大数; j++) {
                    etＥタイプ[i].i移動タイプ[j] = 0;
                    etＥタイプ[i].i移動サイクル[j] = 0;
                }
                etＥタイプ[i].i弾幕タイプ = new int[IＥ弾幕保持最大数];
                etＥタイプ[i].i弾幕サイクル = new int[IＥ弾幕保持最大数];
                for(int j = 0; j < IＥ弾幕保持最大数; j++) {
                    etＥタイプ[i].i弾幕タイプ[j] = 0;
                    etＥタイプ[i].i弾幕サイクル[j] = 0;
                }
                etＥタイプ[i].i爆発タイプ = 0;
                etＥタイプ[i].iＨサイズＸ = 0;
                etＥタイプ[i].iＨサイズＹ = 0;
                etＥタイプ[i].i実ＨサイズＸ = 0;
                etＥタイプ[i].i実ＨサイズＹ = 0;
                etＥタイプ[i].i実半径 = 0;
                etＥタイプ[i].i攻撃力 = 0;
                etＥタイプ[i].iスコア = 0;
                etＥタイプ[i].s名称 = string.Empty;
            }

            //実際の読み込み
            try {
                using(fsデータ = new FileStream(Sデータフォルダ + "EType.csv", FileMode.Open, FileAccess.Read))
                using(srデータ = new StreamReader(fsデータ, Encoding.GetEncoding("Shift_JIS"))) {

                    //ストリームの最後まで読み込む
                    while(srデータ.Peek() != -1) {

                        //テキストを読み込む
                        sデータ = srデータ.ReadLine().Split(',');

                        //空白があったらそこで終わらせる
                        if(sデータ[0].Replace("\"", string.Empty) == string.Empty) break;

                        //コメントアウト行でないなら
                        if(sデータ[0].Replace("\"", string.Empty).Substring(0, 1) != "#") {
                            etＥタイプ[iループ用Ｍａｘ].iＧＨ番号 = int.Parse(sデータ[1]);
                            etＥタイプ[iループ用Ｍａｘ].iＨＰ = int.Parse(sデータ[2]);
                            // The index walks the pairs two columns at a time: it reaches 9 after
                            // the move pairs and 15 after the barrage pairs.
                            iループ用現在値ＩＤＸ = 3;
                            for(int i = 0; i < IＥ移動保持最大数; i++) {
                                etＥタイプ[iループ用Ｍａｘ].i移動タイプ[i] = int.Parse(sデータ[iループ用現在値ＩＤＸ]);
                                etＥタイプ[iループ用Ｍａｘ].i移動サイクル[i] = int.Parse(sデータ[iループ用現在値ＩＤＸ + 1]);
                                iループ用現在値ＩＤＸ += 2;
                            }
                            for(int i = 0; i < IＥ弾幕保持最大数; i++) {
                                etＥタイプ[iループ用Ｍａｘ].i弾幕タイプ[i] = int.Parse(sデータ[iループ用現在値ＩＤＸ]);
                                etＥタイプ[iループ用Ｍａｘ].i弾幕サイクル[i] = int.Parse(sデータ[iループ用現在値ＩＤＸ + 1]);
                                iループ用現在値ＩＤＸ += 2;
                            }
                            etＥタイプ[iループ用Ｍａｘ].i爆発タイプ = int.Parse(sデータ[iループ用現在値ＩＤＸ]);
                            etＥタイプ[iループ用Ｍａｘ].iＨサイズＸ = int.Parse(sデータ[iループ用現在値ＩＤＸ + 1]);
                            etＥタイプ[iループ用Ｍａｘ].iＨサイズＹ = int.Parse(sデータ[iループ用現在値ＩＤＸ + 2]);
                            etＥタイプ[iループ用Ｍａｘ].i実ＨサイズＸ = int.Parse(sデータ[iループ用現在値ＩＤＸ + 3]);
                            etＥタイプ[iループ用Ｍａｘ].i実ＨサイズＹ = int.Parse(sデータ[iループ用現在値ＩＤＸ + 4]);
                            etＥタイプ[iループ用Ｍａｘ].i実半径 = int.Parse(sデータ[iループ用現在値ＩＤＸ + 5]);
                            etＥタイプ[iループ用Ｍａｘ].i攻撃力 = int.Parse(sデータ[iループ用現在値ＩＤＸ + 6]);
                            etＥタイプ[iループ用Ｍａｘ].iスコア = int.Parse(sデータ[iループ用現在値ＩＤＸ + 7]);
                            etＥタイプ[iループ用Ｍａｘ].s名称 = sデータ[iループ用現在値ＩＤＸ + 8];
                            iループ用Ｍａｘ++;
                        }
                    }
                }
            } catch(FileNotFoundException) {
                MessageBox.Show("敵タイプデータが存在しません", "エラー");
                return -1;
            } catch(Exception e) {
                MessageBox.Show("敵タイプデータ読み込み失敗\n" + e.ToString(), "エラー");
                return -1;
            }
            //ファイルクローズ
            srデータ.Close();
            fsデータ.Close();

            return 0;
        }

        /// <summary>
        /// Reads EMoveType.csv with the same row rules. Columns 1 and 2 give the maximum counter
        /// and speed of each move type in row order, and more than 14 rows fail with -1.
        /// </summary>
        private static int ReadEMoveTypeData()                       //敵移動タイプデータを読み込む
        {
            FileStream fsデータ;
            StreamReader srデータ;
            string[] sデータ;
            int iループ用Ｍａｘ = 0;

            for(int i = 0; i < IＥ移動タイプ最大数; i++) {
                emtＥ移動タイプ[i].i最大カウンタ = 0;
                emtＥ移動タイプ[i].d速度 = 0;
            }

            //実際の読み込み
            try {
                using(fsデータ = new FileStream(Sデータフォルダ + "EMoveType.csv", FileMode.Open, FileAccess.Read))
                using(srデータ = new StreamReader(fsデータ, Encoding.GetEncoding("Shift_JIS"))) {

                    //ストリームの最後まで読み込む
                    while(srデータ.Peek() != -1) {

                        //テキストを読み込む
                        sデータ = srデータ.ReadLine().Split(',');

                        //空白があったらそこで終わらせる
                        if(sデータ[0].Replace("\"", string.Empty) == string.Empty) break;

                        //コメントアウト行でないなら
                        if(sデータ[0].Replace("\"", string.Empty).Substring(0, 1) != "#") {
                            emtＥ移動タイプ[iループ用Ｍａｘ].i最大カウンタ = int.Parse(sデータ[1]);
                            emtＥ移動タイプ[iループ用Ｍａｘ].d速度 = double.Parse(sデータ[2]);
                            iループ用Ｍａｘ++;
                        }
                    }
                }
            } catch(FileNotFoundException) {
                MessageBox.Show("敵移動タイプデータが存在しません", "エラー");
                return -1;
            } catch(Exception e) {
                MessageBox.Show("敵移動タイプデータ読み込み失敗\n" + e.ToString(), "エラー");
                return -1;
            }
            //ファイルクローズ
            srデータ.Close();
            fsデータ.Close();

            return 0;
        }
        /// <summary>
        /// Reads EBulletType.csv with the same row rules. Columns 1 to 8 give image, kind, hit
        /// sizes, real half sizes, radius and attack, and more than 2 rows fail with -1.
        /// </summary>
        private static int ReadEBulletTypeData()                     //敵弾タイプデータを読み込む
        {
            FileStream fsデータ;
            StreamReader srデータ;
            string[] sデータ;
            int iループ用Ｍａｘ = 0;

            for(int i = 0; i < IＥ弾タイプ最大数; i++) {
                ebtＥ弾タイプ[i].iＧＨ番号 = 0;
                ebtＥ弾タイプ[i].iタイプ = 0;
                ebtＥ弾タイプ[i].iＨサイズＸ = 0;
                ebtＥ弾タイプ[i].iＨサイズＹ = 0;
                ebtＥ弾タイプ[i].i実ＨサイズＸ = 0;
                ebtＥ弾タイプ[i].i実ＨサイズＹ = 0;
                ebtＥ弾タイプ[i].i実半径 = 0;
                ebtＥ弾タイプ[i].i攻撃力 = 0;
            }

            //実際の読み込み
            try {
                using(fsデータ = new FileStream(Sデータフォルダ + "EBulletType.csv", FileMode.Open, FileAccess.Read))
                using(srデータ = new StreamReader(fsデータ, Encoding.GetEncoding("Shift_JIS"))) {

                    //ストリームの最後まで読み込む
                    while(srデータ.Peek() != -1) {

                        //テキストを読み込む
                        sデータ = srデータ.ReadLine().Split(',');

                        //空白があったらそこで終わらせる
                        if(sデータ[0].Replace("\"", string.Empty) == string.Empty) break;

                        //コメントアウト行でないなら
                        if(sデータ[0].Replace("\"", string.Empty).Substring(0, 1) != "#") {
                            ebtＥ弾タイプ[iループ用Ｍａｘ].iＧＨ番号 = int.Parse(sデータ[1]);
                            ebtＥ弾タイプ[iループ用Ｍａｘ].iタイプ = int.Parse(sデータ[2]);
                            ebtＥ弾タイプ[iループ用Ｍａｘ].iＨサイズＸ = int.Parse(sデータ[3]);
                            ebtＥ弾タイプ[iループ用Ｍａｘ].iＨサイズＹ = int.Parse(sデータ[4]);
                            ebtＥ弾タイプ[iループ用Ｍａｘ].i実ＨサイズＸ = int.Parse(sデータ[5]);
                            ebtＥ弾タイプ[iループ用Ｍａｘ].i実ＨサイズＹ = int.Parse(sデータ[6]);
                            ebtＥ弾タイプ[iループ用Ｍａｘ].i実半径 = int.Parse(sデータ[7]);
                            ebtＥ弾タイプ[iループ用Ｍａｘ].i攻撃力 = int.Parse(sデータ[8]);
                            iループ用Ｍａｘ++;
                        }
                    }
                }
            } catch(FileNotFoundException) {
                MessageBox.Show("敵弾タイプデータが存在しません", "エラー");
                return -1;
            } catch(Exception e) {
                MessageBox.Show("敵弾タイプデータ読み込み失敗\n" + e.ToString(), "エラー");
                return -1;
            }
            //ファイルクローズ
            srデータ.Close();
            fsデータ.Close();

            return 0;
        }

        /// <summary>
        /// Reads EShotType.csv with the same row rules. Columns 1 to 4 give bullet number, maximum
        /// counter, speed and the minimum counter, and more than 9 rows fail with -1.
        /// </summary>
        private static int ReadEShotTypeData()                         //敵弾幕タイプデータを読み込む
        {
            FileStream fsデータ;
            StreamReader srデータ;
            string[] sデータ;
            int iループ用Ｍａｘ = 0;

            for(int i = 0; i < IＥ弾幕タイプ最大数; i++) {
                estＥ弾幕タイプ[i].i弾番号 = 0;
                estＥ弾幕タイプ[i].i最大カウンタ = 0;
                estＥ弾幕タイプ[i].d速度 = 0;
                estＥ弾幕タイプ[i].i最低保持カウンタ = 0;
            }

            //実際の読み込み
            try {
                using(fsデータ = new FileStream(Sデータフォルダ + "EShotType.csv", FileMode.Open, FileAccess.Read))
                using(srデータ = new StreamReader(fsデータ, Encoding.GetEncoding("Shift_JIS"))) {

                    //ストリームの最後まで読み込む
                    while(srデータ.Peek() != -1) {

                        //テキストを読み込む
                        sデータ = srデータ.ReadLine().Split(',');

                        //空白があったらそこで終わらせる
                        if(sデータ[0].Replace("\"", string.Empty) == string.Empty) break;

                        //コメントアウト行でないなら
                        if(sデータ[0].Replace("\"", string.Empty).Substring(0, 1) != "#") {
                            estＥ弾幕タイプ[iループ用Ｍａｘ].i弾番号 = int.Parse(sデータ[1]);
                            estＥ弾幕タイプ[iループ用Ｍａｘ].i最大カウンタ = int.Parse(sデータ[2]);
                            estＥ弾幕タイプ[iループ用Ｍａｘ].d速度 = double.Parse(sデータ[3]);
                            estＥ弾幕タイプ[iループ用Ｍａｘ].i最低保持カウンタ = int.Parse(sデータ[4]);
                            iループ用Ｍａｘ++;
                        }
                    }
                }
            } catch(FileNotFoundException) {
                MessageBox.Show("敵弾幕タイプデータが存在しません", "エラー");
                return -1;
            } catch(Exception e) {
                MessageBox.Show("敵弾幕タイプデータ読み込み失敗\n" + e.ToString(), "エラー");
                return -1;
            }
            //ファイルクローズ
            srデータ.Close();
            fsデータ.Close();

            return 0;
        }

        /// <summary>
        /// Reads the roll for the current stage from Erole plus iステージ数 plus .csv, so stage 1 reads
        /// Erole1.csv. Column 0 here holds data: second, frame count, x, y, enemy type and event
        /// text. iロール数 counts the rows kept, and more than 200 rows fail with -1.
        /// </summary>
        private static int ReadEroleData()                                     //ロールデータを読み込む
        {
            iロール数 = 0;
            FileStream fsデータ;
            StreamReader srデータ;
            string[] sデータ;

            for(int i = 0; i < I最大ロール数; i++) {
                rlロール[i].i秒 = 0;
                rlロール[i].iカウント = 0;
                rlロール[i].iＸ = 0;
                rlロール[i].iＹ = 0;
                rlロール[i].iタイプ = 0;
                rlロール[i].sイベント = string.Empty;
            }

            //実際の読み込み
            try {
                using(fsデータ = new FileStream(Sデータフォルダ + @"Erole" + iステージ数 + ".csv", FileMode.Open, FileAccess.Read))
                using(srデータ = new StreamReader(fsデータ, Encoding.GetEncoding("Shift_JIS"))) {

                    //ストリームの最後まで読み込む
                    while(srデータ.Peek() != -1) {

                        //テキストを読み込む
                        sデータ = srデータ.ReadLine().Split(',');

                        //空白があったらそこで終わらせる
                        if(sデータ[0].Replace("\"", string.Empty) == string.Empty) break;

                        //コメントアウト行でないなら
                        if(sデータ[0].Replace("\"", string.Empty).Substring(0, 1) != "#") {
                            // Quotes are removed only for the empty-row and comment tests, so the
                            // second field must be a bare number for int.Parse.
                            rlロール[iロール数].i秒 = int.Parse(sデータ[0]);
                            rlロール[iロール数].iカウント = int.Parse(sデータ[1]);
                            rlロール[iロール数].iＸ = int.Parse(sデータ[2]);
                            rlロール[iロール数].iＹ = int.Parse(sデータ[3]);
                            rlロール[iロール数].iタイプ = int.Parse(sデータ[4]);
                            rlロール[iロール数].sイベント = sデータ[5];
                            iロール数++;
                        }
                    }
                }
            } catch(FileNotFoundException) {
                MessageBox.Show("ロールデータが存在しません", "エラー");
                return -1;
            } catch(Exception e) {
                MessageBox.Show("ロールデータ読み込み失敗\n" + e.ToString(), "エラー");
                return -1;
            }
            //ファイルクローズ
            srデータ.Close();
            fsデータ.Close();

            return 0;
        }

        /// <summary>
        /// Clears each capture slot's in-use flag and gauge position. It then reads each slot's
        /// gauge x and y from columns 1 and 2 of CaptureType.csv in row order, and more than 8 rows
        /// fail with -1.
        /// </summary>
        private static int ReadCaptureData()                         //キャプチャーデータを読み込む
        {
            FileStream fsデータ;
            StreamReader srデータ;
            string[] sデータ;
            int iループ用Ｍａｘ = 0;

            for(int i = 0; i < Iキャプチャ最大数; i++) {
                cpキャプチャ[i].i使用中フラグ = 0;
                cpキャプチャ[i].iＸ = 0;
                cpキャプチャ[i].iＹ = 0;
            }

            //実際の読み込み
            try {
                using(fsデータ = new FileStream(Sデータフォルダ + "CaptureType.csv", FileMode.Open, FileAccess.Read))
                using(srデータ = new StreamReader(fsデータ, Encoding.GetEncoding("Shift_JIS"))) {

                    //ストリームの最後まで読み込む
                    while(srデータ.Peek() != -1) {

                        //テキストを読み込む
                        sデータ = srデータ.ReadLine().Split(',');

                        //空白があったらそこで終わらせる
                        if(sデータ[0].Replace("\"", string.Empty) == string.Empty) break;

                        //コメントアウト行でないなら
                        if(sデータ[0].Replace("\"", string.Empty).Substring(0, 1) != "#") {
                            cpキャプチャ[iループ用Ｍａｘ].iＸ = int.Parse(sデータ[1]);
                            cpキャプチャ[iループ用Ｍａｘ].iＹ = int.Parse(sデータ[2]);
                            iループ用Ｍａｘ++;
                        }
                    }
                }
            } catch(FileNotFoundException) {
                MessageBox.Show("キャプチャデータが存在しません", "エラー");
                return -1;
            } catch(Exception e) {
                MessageBox.Show("キャプチャデータ読み込み失敗\n" + e.ToString(), "エラー");
                return -1;
            }
            //ファイルクローズ
            srデータ.Close();
            fsデータ.Close();

            return 0;
        }

    }
}
