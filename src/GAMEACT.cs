using DxLibDLL;

namespace stg_unite
{
    partial class GAME
    {
        /// <summary>
        /// The stage loop. Returns 0 to reload the stage through ActInit (retry), 1 to return to the
        /// title, and -1 on Esc or a closed window. The stage music loops while it runs.
        /// </summary>
        private static int ActMain()
        {
            bool bスイッチ = false;
            int i終了値 = -1;

            //ＢＧＭ再生
            bgmＢＧＭ.Play(IＢＧＭ＿ステージ１);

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

                //状態ごとの処理
                if(iゲーム状態 == I状態＿イベント) {
                    EventMain();
                } else if(iゲーム状態 == I状態＿プレイ) {
                    PlayMain();
                } else if(iゲーム状態 == I状態＿ポーズ) {
                    ActCursorMove();
                    if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0) {
                        seＳＥ.FlagOn(IＳＥ＿決定);
                        if(iカーソル位置 == 0) {
                            iゲーム状態 = I状態＿プレイ;
                        } else {
                            i終了値 = 1;
                            bスイッチ = true;
                        }
                    }
                } else if(iゲーム状態 == I状態＿ゲームクリア) {
                    // The result window shows for I最大クリアカウンタ frames before confirm is taken.
                    if(iクリアカウンタ < I最大クリアカウンタ) {
                        iクリアカウンタ++;
                    } else if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0) {
                        seＳＥ.FlagOn(IＳＥ＿決定);
                        i終了値 = 1;
                        bスイッチ = true;
                    }
                } else if(iゲーム状態 == I状態＿ゲームオーバー) {
                    // The menu shows after I最大オーバーカウンタ frames: リトライ returns 0, タイトルに戻る 1.
                    if(iオーバーカウンタ < I最大オーバーカウンタ) {
                        iオーバーカウンタ++;
                    } else {
                        ActCursorMove();
                        if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0) {
                            seＳＥ.FlagOn(IＳＥ＿決定);
                            i終了値 = iカーソル位置;
                            bスイッチ = true;
                        }
                    }
                }

                //描画処理
                DrawActScreen();

                //SEの再生
                seＳＥ.Play();

                //ＦＰＳカウント
                iＦＰＳカウンタ++;

                //終了判定
                if(bスイッチ) break;
            }

            //ＢＧＭ停止
            bgmＢＧＭ.Stop(IＢＧＭ＿ステージ１);

            return i終了値;
        }

        private static void PlayMain()
        {
            //ロール
            RolePlay();

            //時間
            i時間カウンタ++;
            if(i時間カウンタ >= I最大時間カウンタ) {
                i時間カウンタ = 0;
                i時間++;
            }

            //プレイヤー
            P_Act();
            PBullet_Move();

            //敵
            E_Act();
            EBullet_Move();

            //あたり判定
            Hit_Enemy();
            Hit_EBullet();

            //演出
            Explode();
            Popup();
            ShootingStar();

            // While a weapon's flag is up, held fire waits; it comes down after the type's
            // i最大カウンタ frames.
            for(int i = 0; i < IＰ弾タイプ最大数; i++) {
                if(iＰ弾フラグ[i] == 1) {
                    iＰ弾カウンタ[i]++;
                    if(iＰ弾カウンタ[i] >= pbtＰ弾タイプ[i].i最大カウンタ) {
                        iＰ弾フラグ[i] = 0;
                        iＰ弾カウンタ[i] = 0;
                    }
                }
            }

            //無敵解除
            if(bＰ無敵フラグ) {
                iＰ無敵カウンタ++;
                if(iＰ無敵カウンタ >= IＰ最大無敵カウンタ) {
                    bＰ無敵フラグ = false;
                    iＰ無敵カウンタ = 0;
                }
            }

            //ボスを倒したら画面内を一掃
            if(bボス戦フラグ && en敵[iボス番号].GetHP() == 0) {
                All_Explosion();
            }

            // The rest only from play, since a roll event or the game over may have started this
            // frame.
            if(iゲーム状態 != I状態＿プレイ) return;

            //クリア
            if(bクリアフラグ) {
                iイベント番号 = Iイベント＿ゲームクリア;
                EventInit();
                iゲーム状態 = I状態＿イベント;
            } else if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿ポーズ]) != 0) {
                //ポーズ
                iゲーム状態 = I状態＿ポーズ;
                iカーソル位置 = 0;
                i最大カーソル位置 = 1;
            }
        }

        /// <summary>
        /// Types the event text of as文章 one character every I文字表示時間 frames. An entry "G"+n
        /// sets the face; a leading "@" starts a new row and a leading "C" clears the window; a
        /// trailing "B" waits for the confirm key and a trailing "E" ends the event; an entry with
        /// no trailing mark ends its row.
        /// </summary>
        private static void EventMain()
        {
            string s文;
            string s残り;

            //キー待ち
            if(bキーウェイトフラグ) {
                if((iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0) {
                    bキーウェイトフラグ = false;
                    seＳＥ.FlagOn(IＳＥ＿決定);
                }
                return;
            }

            i文字表示カウンタ++;
            if(i文字表示カウンタ < I文字表示時間) return;
            i文字表示カウンタ = 0;

            // Marks take no time: the loop goes on through them until one character is typed, a
            // wait starts or the event ends.
            while(!bイベント終了フラグ) {
                s文 = (string)as文章[i参照行位置];
                s残り = s文.Substring(i参照文字位置);

                if(i参照文字位置 == 0 && s文.StartsWith("G")) {
                    //顔
                    iイベントＣタイプ = int.Parse(s文.Substring(1));
                    i参照行位置++;
                } else if(i参照文字位置 == 0 && s文.StartsWith("@")) {
                    //改行
                    Kaigyou();
                    i参照文字位置++;
                } else if(i参照文字位置 == 0 && s文.StartsWith("C")) {
                    //窓を消して上から
                    for(int i = 0; i < Iテキストバッファ高; i++) {
                        sテキストバッファ[i] = string.Empty;
                    }
                    i描画カーソルＸ = 0;
                    i描画カーソルＹ = 0;
                    i参照文字位置++;
                } else if(s残り == "B" || s残り == "BE") {
                    //キー待ち、カーソルはそのまま
                    bキーウェイトフラグ = true;
                    if(s残り == "B") {
                        i参照行位置++;
                        i参照文字位置 = 0;
                    } else {
                        i参照文字位置++;
                    }
                    break;
                } else if(s残り == "E") {
                    //イベント終了
                    bイベント終了フラグ = true;
                } else if(s残り == string.Empty) {
                    //印のない文は行を終える
                    Kaigyou();
                    i参照行位置++;
                    i参照文字位置 = 0;
                } else {
                    //１文字表示
                    if(i描画カーソルＸ >= Iテキストバッファ幅) Kaigyou();
                    sテキストバッファ[i描画カーソルＹ] += s残り.Substring(0, 1);
                    i描画カーソルＸ++;
                    i参照文字位置++;
                    break;
                }
            }

            //イベントが終わったら次の状態へ
            if(bイベント終了フラグ) {
                if(iイベント番号 == Iイベント＿ゲームオーバー) {
                    iゲーム状態 = I状態＿ゲームオーバー;
                    iオーバーカウンタ = 0;
                    iカーソル位置 = 0;
                    i最大カーソル位置 = 1;
                } else if(iイベント番号 == Iイベント＿ゲームクリア) {
                    iゲーム状態 = I状態＿ゲームクリア;
                    iクリアカウンタ = 0;
                } else {
                    iゲーム状態 = I状態＿プレイ;
                }
            }
        }

        private static void ActCursorMove()
        {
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
        }
    }
}
