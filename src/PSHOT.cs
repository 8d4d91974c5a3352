/*
 * Each instance is one player shot in a reusable slot. Init fills the slot from GAME's shot type
 * table and raises a sound effect flag. Move advances the shot each frame and frees it once it
 * leaves the bounds. HitCheck tests it against a target and spends durability, and Draw renders it
 * with a two-image animation. The use flag is the state they share: 1 means active, and Move,
 * HitCheck and Draw do nothing while it is 0.
 */
using DxLibDLL;  //DxLibを使えるようにする。

namespace stg_unite
{
    class PSHOT
    {
        /// <summary>
        /// Public, so callers can read or clear it directly as well as through GetValidFlag.
        /// </summary>
        public int i使用中フラグ = 0;
        private double  dＸ = 0;
        private double  dＹ = 0;
        private double d速度Ｘ = 0;
        private double d速度Ｙ = 0;
        private int i耐久力 = 0;
        /// <summary>
        /// Frames since Init; only Draw reads it, to pick the animation image.
        /// </summary>
        private int iカウンタ = 0;
        private int iタイプ = 0;


        public PSHOT()
        {

        } // コンストラクタ
        // ---

        /// <summary>
        /// 使用中フラグを確認する
        /// </summary>
        /// <returns></returns>
        public int GetValidFlag()
        {
            return i使用中フラグ;
        }//GetValidFlag

        /// <summary>
        /// タイプを確認する
        /// </summary>
        /// <returns></returns>
        public int GetMyType()
        {
            return iタイプ;
        }// GetMyType
        // ---

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="dＰＸ">プレイヤーのＸ座標</param>
        /// <param name="dＰＹ">プレイヤーのＹ座標</param>
        public void Init(double dＰＸ, double dＰＹ, int i入力タイプ)
        {
            iタイプ = i入力タイプ;
            i使用中フラグ = 1;
            dＸ = dＰＸ;
            // The shot starts above the given point by GAME.IＰＴＨサイズ and flies straight up: X speed
            // is zero and Y speed is the table speed negated.
            dＹ = dＰＹ - GAME.IＰＴＨサイズ;
            d速度Ｘ = 0;
            d速度Ｙ = -GAME.pbtＰ弾タイプ[iタイプ].d速度;
            i耐久力 = GAME.pbtＰ弾タイプ[iタイプ].i耐久力;
            iカウンタ = 0;

            //  ＳＥのＯＮフラグを立てる
            GAME.seＳＥ.FlagOn(GAME.IＳＥ＿Ｐ弾[iタイプ]);
        }//Init
        // ---

        /// <summary>
        /// 移動
        /// </summary>
        /// <param name="i処理数">処理数</param>
        public void Move(ref int i処理数)
        {
            // The shot is freed once its box, using the type's iＨサイズＸ/Ｙ, lies wholly beyond
            // GAME.I消去余裕幅 outside 0..640 on either axis. It still adds to i処理数 on the frame it is
            // freed.
            if (i使用中フラグ == 1)
            {
                //  座標移動
                dＸ = dＸ + d速度Ｘ; // Ｘ座標移動
                dＹ = dＹ + d速度Ｙ; // Ｙ座標移動

                //  カウンタを足す
                iカウンタ = iカウンタ + 1;

                //  画面外判定
                if (dＸ + GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＸ < -GAME.I消去余裕幅 ||
                    dＸ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＸ > 640 + GAME.I消去余裕幅 ||
                    dＹ + GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＹ < -GAME.I消去余裕幅 ||
                    dＹ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＹ > 640 + GAME.I消去余裕幅)
                {
                    //  フラグをたたむ
                    i使用中フラグ = 0;

                    //  弾消し
                    GAME.PBulletDelete(iタイプ);
                }// if

                //  処理したＰ弾の数を一つ足す
                i処理数 = i処理数 + 1;

            }// if

        } // Move
        // ---

        /// <summary>
        /// 当たり判定が当たっているか確認する
        /// </summary>
        /// <param name="wdＸ">判定先のＸ座標</param>
        /// <param name="wdＹ">判定先のＹ座標</param>
        /// <param name="wiＨサイズＸ">判定先のＸ方向の判定サイズ</param>
        /// <param name="wiＨサイズＹ">判定先のＹ方向の判定サイズ</param>
        /// <param name="wi半径"></param>
        /// <returns></returns>
        public bool HitCheck(double wdＸ, double wdＹ, int wiＨサイズＸ, int wiＨサイズＹ, int wi半径)
        {
            // Type 0 tests a circle of wi半径 against the type's i実半径. Every other type tests
            // rectangles, so the unused size arguments are ignored.
            if (iタイプ == 0)
            {
                //  小さい弾は半径、レーザーは矩形
                return HitCheck(wdＸ, wdＹ, wi半径);
            }
            else
            {
                return HitCheck(wdＸ, wdＹ, wiＨサイズＸ, wiＨサイズＹ);
            }
        }// HitCheck

        public bool HitCheck(double wdＸ, double wdＹ, int wiＨサイズＸ, int wiＨサイズＹ)
        {
            //  生存フラグが１なら
            if (i使用中フラグ == 1)
            {
                //  HitCheck
                if (FUNC.HitCheckRR(wdＸ, wdＹ, wiＨサイズＸ, wiＨサイズＹ,
                                    dＸ, dＹ, GAME.pbtＰ弾タイプ[iタイプ].i実ＨサイズＸ, GAME.pbtＰ弾タイプ[iタイプ].i実ＨサイズＹ))
                {
                    // Each hit costs one durability. A shot with durability 3 survives two hits
                    // and is freed on the third, and that third call still returns true.
                    i耐久力 = i耐久力 - 1;
                    if (i耐久力 <= 0)
                    {
                        //  Ｐ弾を消す
                        i使用中フラグ = 0;

                        //  Ｐ弾消し
                        GAME.PBulletDelete(iタイプ);
                    }

                    return true;

                }// if

            }//if

            // Inactive shots never report a hit.
            return false;
        }//HitCheck

        public bool HitCheck(double wdＸ, double wdＹ, int wi半径)
        {
            //  生存フラグが１なら
            if (i使用中フラグ == 1)
            {
                //  HitCheck
                if (FUNC.HitCheckCC(wdＸ,
                                    wdＹ,
                                    wi半径,
                                    dＸ,
                                    dＹ,
                                    GAME.pbtＰ弾タイプ[iタイプ].i実半径))
                {
                    // Same durability rule as the rectangle check.
                    i耐久力 = i耐久力 - 1;
                    if (i耐久力 <= 0)
                    {
                        //  Ｐ弾を消す
                        i使用中フラグ = 0;

                        //  Ｐ弾消し
                        GAME.PBulletDelete(iタイプ);
                    }

                    return true;

                }// if

            }//if

            return false;
        }//HitCheck

        // ---

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="i処理数"></param>
        public void Draw(ref int i処理数)
        {
            int i模様 = 0;

            if (i使用中フラグ == 1)
            {
                //  ３フレームおきに画像切り替え
                i模様 = (iカウンタ / 3) % 10 % 2;
                // The image toggles every three frames. Counter 7 gives 7/3=2, so image 0, and
                // counter 9 gives 3, so image 1. The %10 never changes the parity because 10 is
                // even. The draw position is offset back by the same iＨサイズＸ/Ｙ used for culling.
                DX.DrawGraph((int)dＸ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＸ,
                             (int)dＹ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＹ,
                             GAME.iＰ弾ＧＨ[GAME.pbtＰ弾タイプ[iタイプ].iＧＨ番号, i模様],
                             DX.TRUE);

                //  処理したＰ弾の数を一つ足す
                i処理数 = i処理数 + 1;

            }

        }//Draw
        // ---

    } // PSHOTクラス
}// namespace
