/*
 * Runs one pooled enemy slot: Init fills it from the GAME.etＥタイプ table, then Move and Shot run
 * each frame while i使用中フラグ is 1. Move either plays a death explosion, steps the current movement
 * pattern, homes onto the player after capture, or holds a grid spot beside the player. Movement
 * and barrage each step through their type's list of pattern slots, skipping -1 entries. Damage,
 * CapturedCheck and Delete free the slot or change its state, and every call that frees it
 * decrements the caller's use count passed by ref.
 */
using System;

using DxLibDLL;

namespace stg_unite
{
	class ENEMY
	{
		public int i使用中フラグ = 0;

		private double dＸ = 0;
		private double dＹ = 0;

		private double d速度 = 0;
		private double d速度Ｘ = 0;
		private double d速度Ｙ = 0;

		private double d初期角度 = 0;

		private int iＨＰ = 0;

		private int iタイプ = 0;
		private int i番号 = 0;
		private int iＩＤ = 0;

		private int iＧＨ番号 = 0;

		private int i移動タイプＩＤＸ = 0;
		private int i移動タイプ = 0;
		private int i移動サイクル = 0;

		private int i弾幕タイプＩＤＸ = 0;
		private int i弾幕タイプ = 0;
		private int i弾幕サイクル = 0;

		private int i移動カウンタ = 0;
		private int i弾幕カウンタ = 0;

		private bool b無敵フラグ = false;
		private int i無敵カウンタ = 0;

		private bool b爆発中フラグ = false;
		private int i爆発カウンタ = 0;

		private int i状態 = 0;

		private int iキャプチャ番号 = 0;

		public ENEMY()
		{
		}

		public int GetValidFlag()
		{
			return i使用中フラグ;
		}

		public double GetX()
		{
			return dＸ;
		}

		public double GetY()
		{
			return dＹ;
		}

		public int GetMyType()
		{
			return iタイプ;
		}
		
		public bool GetInvincibleFlag()
		{
			return b無敵フラグ;
		}
		
		public int GetHP()
		{
			return iＨＰ;
		}

		public int GetID()
		{
			return iＩＤ;
		}

		public int GetState()
		{
			return i状態;
		}
		
		/// <summary>
		/// Must run before Move or Shot. Loads HP, graphic and the first movement and barrage
		/// entries (slot 0) of the type. Then MovePattern with the flag set to true sets velocities
		/// aimed at the player position passed in.
		/// </summary>
		public void Init( double wdＸ, double wdＹ, int wiタイプ, int wi番号, int wiＩＤ, double dＰＸ, double dＰＹ )
		{
			iタイプ = wiタイプ;
			i使用中フラグ = 1;
			dＸ = wdＸ;
			dＹ = wdＹ;
			iＨＰ = GAME.etＥタイプ[iタイプ].iＨＰ;
			iＧＨ番号 = GAME.etＥタイプ[iタイプ].iＧＨ番号;
			
			i移動タイプＩＤＸ = 0;
			i移動タイプ = GAME.etＥタイプ[iタイプ].i移動タイプ[i移動タイプＩＤＸ];
			i移動サイクル = 0;
			i弾幕タイプＩＤＸ = 0;
			i弾幕タイプ = GAME.etＥタイプ[iタイプ].i弾幕タイプ[i弾幕タイプＩＤＸ];
			i弾幕サイクル = 0;

			i番号 = wi番号;
			iＩＤ = wiＩＤ;
			i移動カウンタ = 0;
			i弾幕カウンタ = 0;
			b無敵フラグ = false;
			i無敵カウンタ = 0;
			b爆発中フラグ = false;
			i爆発カウンタ = 0;
			i状態 = GAME.IＥ状態＿通常;

			d初期角度 = 0;

			d速度 = GAME.emtＥ移動タイプ[i移動タイプ].d速度;
			MovePattern(true, dＰＸ, dＰＹ);
		}

		/// <summary>
		/// With the flag true, a pattern only sets d速度Ｘ/d速度Ｙ from d速度 (some also aim at dＰＸ, dＰＹ).
		/// With the flag false it advances one frame.
		/// </summary>
		private void MovePattern( bool b初期化フラグ, double dＰＸ, double dＰＹ ) // 各移動パターン
		{
			switch ( i移動タイプ )
			{
				case 0: MoveType0( b初期化フラグ ); break;
				case 1: MoveType1( b初期化フラグ, dＰＸ, dＰＹ ); break;
				case 2: MoveType2( b初期化フラグ ); break;
				case 3: MoveType3( b初期化フラグ ); break;
				case 4: MoveType4( b初期化フラグ ); break;
				case 5: MoveType5( b初期化フラグ, dＰＸ, dＰＹ ); break;
				case 6: MoveType6( b初期化フラグ ); break;
				case 7: MoveType7( b初期化フラグ ); break;
				case 8: MoveType8( b初期化フラグ, dＰＸ, dＰＹ ); break;
				case 9: MoveType9( b初期化フラグ ); break;
				case 10: MoveType10( b初期化フラグ ); break;
				case 11: MoveType11( b初期化フラグ ); break;
				case 12: MoveType12( b初期化フラグ ); break;
				case 13: MoveType13( b初期化フラグ ); break;
				// b初期化フラグ:true/初期化する false/移動する
				default: break;
			}
		}

		/// <summary>
		/// i処理数 is incremented for each active enemy. i使用数 is decremented whenever this call frees
		/// the slot.
		/// </summary>
		public void Move( ref int i処理数, ref int i使用数, double dＰＸ, double dＰＹ )
		{
			double d爆発Ｘ;
			double d爆発Ｙ;

			if ( i使用中フラグ == 1 )
			{
				if ( b爆発中フラグ == true )
				{
					// Adds a burst at a random point inside the type's real hit box every 5 frames
					// below 300, so 60 bursts. The slot is freed once the counter passes 360.
					if ( i爆発カウンタ % 5 == 0 && i爆発カウンタ < 300 )
					{
						d爆発Ｘ = dＸ - GAME.etＥタイプ[iタイプ].i実ＨサイズＸ + DX.GetRand( GAME.etＥタイプ[iタイプ].i実ＨサイズＸ * 2 );
						d爆発Ｙ = dＹ - GAME.etＥタイプ[iタイプ].i実ＨサイズＹ + DX.GetRand( GAME.etＥタイプ[iタイプ].i実ＨサイズＹ * 2 );

						GAME.ExplosionAdd( d爆発Ｘ, d爆発Ｙ, GAME.etＥタイプ[iタイプ].i爆発タイプ );
					}

					if ( i爆発カウンタ > 360 )
					{
						i使用中フラグ = 0; // 未使用にする
						i使用数 = i使用数 - 1;
						GAME.iＰ撃破数++;

						// Only the boss, during a boss fight, sets the clear flag when its
						// explosion ends.
						if ( GAME.bボス戦フラグ == true && i番号 == GAME.iボス番号 )
						{
							GAME.bクリアフラグ = true;
						}
					}
					i爆発カウンタ++;
				}
				else
				{
					if ( i状態 == GAME.IＥ状態＿通常 ) // 戦闘
					{
						// Patterns read i移動カウンタ before it is incremented, so they see values 0 to
						// i最大カウンタ-1.
						MovePattern( false, dＰＸ, dＰＹ );

						i移動カウンタ++;

						if ( i移動カウンタ >= GAME.emtＥ移動タイプ[i移動タイプ].i最大カウンタ )
						{
							i移動サイクル++;

							if ( i移動サイクル >= GAME.etＥタイプ[iタイプ].i移動サイクル[i移動タイプＩＤＸ] )
							{
								// Walks the type's ring of movement slots, wrapping at IＥ移動保持最大数
								// and skipping -1 entries. With slots [2, -1, 5] and index 0, the
								// next type is 5, then 2 again.
								do
								{
									i移動タイプＩＤＸ++;
									if ( i移動タイプＩＤＸ >= GAME.IＥ移動保持最大数 )
									{
										i移動タイプＩＤＸ = 0;
									}
								}
								while ( GAME.etＥタイプ[iタイプ].i移動タイプ[i移動タイプＩＤＸ] == -1 );

								i移動タイプ = GAME.etＥタイプ[iタイプ].i移動タイプ[i移動タイプＩＤＸ];

								i移動サイクル = 0;
								d速度 = GAME.emtＥ移動タイプ[i移動タイプ].d速度;
								MovePattern( true, dＰＸ, dＰＹ ); // 初期化する
							}

							i移動カウンタ = 0;
						}

						// The enemy is freed without explosion or kill count once its sprite box
						// lies fully beyond the screen plus the I消去余裕幅 margin on any side.
						if ( dＸ + GAME.etＥタイプ[iタイプ].iＨサイズＸ < -GAME.I消去余裕幅 || dＸ - GAME.etＥタイプ[iタイプ].iＨサイズＸ > GAME.I画面幅 + GAME.I消去余裕幅
							|| dＹ + GAME.etＥタイプ[iタイプ].iＨサイズＹ < -GAME.I消去余裕幅 || dＹ - GAME.etＥタイプ[iタイプ].iＨサイズＹ > GAME.I画面高 + GAME.I消去余裕幅 )
						{
							i使用中フラグ = 0; // 未使用にする
							i使用数 = i使用数 - 1;
						}
					}
					else if ( i状態 == GAME.IＥ状態＿キャプチャ )
					{
						CaptureMove( dＰＸ, dＰＹ );

						// A captured enemy homes on the player until they touch, then switches to
						// the unite state.
						if ( HitCheck( dＰＸ, dＰＹ, GAME.IＰ実半径 ) == true )
						{
							i状態 = GAME.IＥ状態＿ユナイト;
							GAME.PopAdd( (int)dＸ, (int)dＹ, "Unite!!", DX.GetColor( 0, 255, 255 ) );
						}
					}
					else
					{
						// Unite state: the enemy is locked to its capture grid cell, offset from
						// the player by IＰＴサイズ per cell.
						dＸ = dＰＸ + GAME.cpキャプチャ[iキャプチャ番号].iＸ * GAME.IＰＴサイズ;
						dＹ = dＰＹ + GAME.cpキャプチャ[iキャプチャ番号].iＹ * GAME.IＰＴサイズ;
					}

					// Invincibility from Damage lasts IＥ最大無敵カウンタ frames.
					if ( b無敵フラグ == true )
					{
						i無敵カウンタ++;

						if ( i無敵カウンタ >= GAME.IＥ最大無敵カウンタ )
						{
							i無敵カウンタ = 0;
							b無敵フラグ = false;
						}
					}
				}
				i処理数++;
			}
		}

		private void MoveType0( bool b初期化フラグ ) // ・形成後そのまま下へ
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = 0;
				d速度Ｙ = d速度;
			}
			else
			{
				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
			}
		}
		
		private void MoveType1( bool b初期化フラグ, double dＰＸ, double dＰＹ ) // ・形成時の自機方向へ直進
		{
			double d角度 = 0;
			
			if ( b初期化フラグ == true )
			{
				d角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
				d速度Ｘ = Math.Cos( d角度 ) * d速度;
				d速度Ｙ = Math.Sin( d角度 ) * d速度;
			}
			else
			{
				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
			}
		}

		private void MoveType2( bool b初期化フラグ ) // ・形成後下端で一回反転
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = 0;
				d速度Ｙ = d速度;
			}
			else
			{
				if ( dＹ > GAME.I画面高 - GAME.etＥタイプ[iタイプ].iＨサイズＹ )
				{
					d速度Ｙ = -d速度;
				}

				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
			}
		}

		private void MoveType3( bool b初期化フラグ ) // ・形成後下へ移動→もどる→下へ
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = 0;
				d速度Ｙ = d速度;
			}
			else
			{
				// Moves during the first quarter and the last quarter of the cycle and reverses at
				// the 3/4 mark. With i最大カウンタ 120, it goes down for counters 0-29, pauses, then
				// goes back up from 90 to 119.
				if ( i移動カウンタ == GAME.emtＥ移動タイプ[i移動タイプ].i最大カウンタ * 3 / 4 )
				{
					d速度Ｙ = -d速度Ｙ;
				}

				if ( i移動カウンタ < GAME.emtＥ移動タイプ[i移動タイプ].i最大カウンタ / 4 || i移動カウンタ >= GAME.emtＥ移動タイプ[i移動タイプ].i最大カウンタ * 3 / 4 )
				{
					dＸ += d速度Ｘ;
					dＹ += d速度Ｙ;
				}
			}
		}

		private void MoveType4( bool b初期化フラグ ) // ・形成後下へ移動→そのまま
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = 0;
				d速度Ｙ = d速度;
			}
			else
			{
				if ( i移動カウンタ < GAME.emtＥ移動タイプ[i移動タイプ].i最大カウンタ / 2 ) // 後半はStop
				{
					dＹ += d速度Ｙ;
				}
			}
		}
		
		private void MoveType5( bool b初期化フラグ, double dＰＸ, double dＰＹ ) // ・形成後自機狙い
		{
			double d角度 = 0;

			// Angle is recomputed every frame, so the enemy keeps tracking the player.
			d角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
			d速度Ｘ = Math.Cos( d角度 ) * d速度;
			d速度Ｙ = Math.Sin( d角度 ) * d速度;

			if ( b初期化フラグ == false )
			{
				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
			}
		}

		private void MoveType6( bool b初期化フラグ ) // ・周回型 上にきて横端移動反転
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = d速度;
				d速度Ｙ = d速度;
			}
			else
			{
				// Descends until y reaches 50, then patrols sideways, bouncing at both screen
				// edges inside the sprite half-width.
				if ( dＹ < 50 )
				{
					dＹ += d速度Ｙ;
				}
				else
				{
					dＸ += d速度Ｘ;

					if ( dＸ < GAME.etＥタイプ[iタイプ].iＨサイズＸ )
					{
						d速度Ｘ = d速度;
					}

					if ( dＸ > GAME.I画面幅 - GAME.etＥタイプ[iタイプ].iＨサイズＸ )
					{
						d速度Ｘ = -d速度;
					}
				}
			}
		}

		private void MoveType7( bool b初期化フラグ ) // ・形成後、下へ徐々に速くなる。
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = 0;
				d速度Ｙ = d速度;
			}
			else
			{
				// Sign keeps the acceleration in the current direction, adding 0.02 per frame to
				// the speed.
				d速度Ｙ += Math.Sign( d速度Ｙ ) * 0.02;
				dＹ += d速度Ｙ;
			}
		}

		private void MoveType8( bool b初期化フラグ, double dＰＸ, double dＰＹ ) // ・形成後自機ねらい徐々に速く
		{
			if ( b初期化フラグ == true )
			{
				// Direction is fixed at setup and only the speed grows, 0.02 per frame.
				d初期角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
				d速度Ｘ = Math.Cos( d初期角度 ) * d速度;
				d速度Ｙ = Math.Sin( d初期角度 ) * d速度;
			}
			else
			{
				d速度 += 0.02;
				d速度Ｘ = Math.Cos( d初期角度 ) * d速度;
				d速度Ｙ = Math.Sin( d初期角度 ) * d速度;
				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
			}
		}

		private void MoveType9( bool b初期化フラグ ) // ・形成後その場でランダムに揺れる
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = d速度;
				d速度Ｙ = d速度;
			}
			else
			{
				if ( dＹ < 100 )
				{
					dＹ += d速度Ｙ;
				}
				else
				{
					// Random step of up to about ±d速度/2 on each axis once y reaches 100.
					dＸ += -d速度 / 2 + DX.GetRand( (int)d速度 );
					dＹ += -d速度 / 2 + DX.GetRand( (int)d速度 );
				}
			}
		}

		private void MoveType10( bool b初期化フラグ ) // ・その場留め30カウント毎に移動
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = d速度;
				d速度Ｙ = d速度;
			}
			else
			{
				// For the first 20 frames it drifts down at half speed. Afterwards it jumps every
				// 30 frames. The sign flips when GetRand(1) returns 1.
				if ( i移動カウンタ < 20 )
				{
					dＹ += d速度Ｙ / 2;
				}
				else
				{
					if ( i移動カウンタ % 30 == 0 )
					{
						dＸ += Math.Pow(-1, DX.GetRand(1) ) * (d速度 + DX.GetRand( (int)d速度 ));
						dＹ += Math.Pow(-1, DX.GetRand(1) ) * (d速度 + DX.GetRand( (int)d速度 ));
					}
				}
			}
		}

		private void MoveType11( bool b初期化フラグ ) // ・形成後150付近に移動後固定
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = d速度;
				d速度Ｙ = d速度;
			}
			else
			{
				// Settles in the 150–160 band: it moves down below 150 and up above 160.
				if ( dＹ < 150 )
				{
					dＹ += d速度Ｙ;
				}
				else if( dＹ > 160 )
				{
					dＹ -= d速度Ｙ; // 押し戻し
				}
			}
		}

		private void MoveType12( bool b初期化フラグ ) // ・上下に揺れながら移動
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = d速度;
				d速度Ｙ = d速度;
			}
			else
			{
				// The sine has a period of 180 counter steps, so the enemy bobs up and down
				// without net drift over a full period.
				dＹ += d速度Ｙ * Math.Sin( Math.PI * 2 * i移動カウンタ / 180 );
			}
		}

		private void MoveType13( bool b初期化フラグ ) // ・同じ位置で左右移動固定
		{
			if ( b初期化フラグ == true )
			{
				d速度Ｘ = d速度;
				d速度Ｙ = d速度;
			}
			else
			{
				// The phase is shifted by PI/4, so the horizontal sway starts off-centre rather
				// than at zero.
				dＸ += d速度Ｘ * Math.Sin( Math.PI / 4 + Math.PI * 2 * i移動カウンタ / 180 );
			}
		}

		/// <summary>
		/// Homes on the player at twice the movement speed.
		/// </summary>
		private void CaptureMove(double dＰＸ, double dＰＹ)
		{
			double d角度 = 0;

			d角度 = Math.Atan2(dＰＹ - dＹ, dＰＸ - dＸ);
			d速度Ｘ = Math.Cos(d角度) * d速度 * 2;
			d速度Ｙ = Math.Sin(d角度) * d速度 * 2;
			dＸ += d速度Ｘ;
			dＹ += d速度Ｙ;
		}

		/// <summary>
		/// Captured enemies do not fire, but unite-state enemies do. The patterns flip their aim
		/// from the player to upward or to GAME.SearchEAngle whenever the state is not the normal
		/// one.
		/// </summary>
		public void Shot( double dＰＸ, double dＰＹ )
		{
			if ( i使用中フラグ == 1 && b爆発中フラグ == false && i状態 != GAME.IＥ状態＿キャプチャ )
			{
				switch ( i弾幕タイプ )
				{
					case 0: ShotType0(); break;
					case 1: ShotType1( dＰＸ, dＰＹ ); break;
					case 2: ShotType2( dＰＸ, dＰＹ ); break;
					case 3: ShotType3( dＰＸ, dＰＹ ); break;
					case 4: ShotType4( dＰＸ, dＰＹ ); break;
					case 5: ShotType5( dＰＸ, dＰＹ ); break;
					case 6: ShotType6( dＰＸ, dＰＹ ); break;
					case 7: ShotType7(); break;
					case 8: ShotType8( dＰＸ, dＰＹ ); break;
					// Type0:直進単発 Type1:単発 Type2:拡散小単発 Type3:拡散大単発 4:拡散小連射 5:単発連射 6:ドーナツ 7:渦 8:乱射
					default: break;
				}

				i弾幕カウンタ++;

				if ( i弾幕カウンタ >= GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ )
				{
					// Barrage slots advance like movement slots, wrapping at IＥ弾幕保持最大数 and
					// skipping -1 entries.
					i弾幕サイクル++;

					if ( i弾幕サイクル >= GAME.etＥタイプ[iタイプ].i弾幕サイクル[i弾幕タイプＩＤＸ] )
					{
						do
						{
							i弾幕タイプＩＤＸ++;
							if ( i弾幕タイプＩＤＸ >= GAME.IＥ弾幕保持最大数 )
							{
								i弾幕タイプＩＤＸ = 0;
							}
						}
						while ( GAME.etＥタイプ[iタイプ].i弾幕タイプ[i弾幕タイプＩＤＸ] == -1 );

						i弾幕タイプ = GAME.etＥタイプ[iタイプ].i弾幕タイプ[i弾幕タイプＩＤＸ];
	
						i弾幕サイクル = 0;
					}
					i弾幕カウンタ = 0;
				}
			}
		}

		/// <summary>
		/// Takes the first free bullet in GAME.es弾. If every slot is in use, the shot is silently
		/// dropped.
		/// </summary>
		private void ShotAdd( double wdＸ, double wdＹ, double wd角度, double wd速度, int wi弾番号 )
		{
			int i;

			for ( i = 0; i < GAME.IＥ弾最大数; i++ )
			{
				if ( GAME.es弾[i].GetValidFlag() == 0 )
				{
					break;
				}
			}

			if ( i < GAME.IＥ弾最大数 )
			{
				GAME.es弾[i].Init( wdＸ, wdＹ, wd角度, wd速度, wi弾番号, GAME.estＥ弾幕タイプ[i弾幕タイプ].i最低保持カウンタ, i番号, iＩＤ );
				GAME.iＥ弾使用数++;
			}
		}

		private void ShotAdd( double wdＸ, double wdＹ, double wd角度 ) // 速度デフォルト、射撃番号デフォルト
		{
			// This local shadows the movement speed field, so bullets use the barrage type's
			// speed.
			double d速度 = GAME.estＥ弾幕タイプ[i弾幕タイプ].d速度;
			int i弾番号 = GAME.estＥ弾幕タイプ[i弾幕タイプ].i弾番号;

			ShotAdd( wdＸ, wdＹ, wd角度, d速度, i弾番号 );
		}

		private void ShotAdd( double wdＸ, double wdＹ, double wd角度, double wd速度 ) // 射撃番号デフォルト
		{
			int i弾番号 = GAME.estＥ弾幕タイプ[i弾幕タイプ].i弾番号;

			ShotAdd( wdＸ, wdＹ, wd角度, wd速度, i弾番号 );
		}

		private void ShotAdd( double wdＸ, double wdＹ, double wd角度, int wi弾番号 ) // 速度デフォルト
		{
			double d速度 = GAME.estＥ弾幕タイプ[i弾幕タイプ].d速度;
			
			ShotAdd( wdＸ, wdＹ, wd角度, d速度, wi弾番号 );
		}

		private void ShotType0() // 直進単発
		{
			double d角度;

			// Fires once per cycle, on its last frame: PI/2 points down the screen in normal state
			// and -PI/2 points up in unite state.
			if ( i弾幕カウンタ == (GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ - 1) )
			{
				if ( i状態 == GAME.IＥ状態＿通常 ) // 戦闘中
				{
					d角度 = Math.PI / 2;
				}
				else // キャプチャ中
				{
					d角度 = -Math.PI / 2;
				}
				ShotAdd( dＸ, dＹ, d角度 );
			}
		}

		private void ShotType1( double dＰＸ, double dＰＹ ) // 単発
		{
			double d角度;

			if ( i弾幕カウンタ == (GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ - 1) )
			{
				if ( i状態 == GAME.IＥ状態＿通常 ) // 戦闘中
				{
					d角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
				}
				else // キャプチャ中
				{
					d角度 = GAME.SearchEAngle( dＸ,dＹ );
				}
				
				ShotAdd( dＸ, dＹ, d角度 );
			}
		}

		private void ShotType2( double dＰＸ, double dＰＹ ) // 拡散小単発
		{
			double d角度;
			double d角度差;

			if ( i弾幕カウンタ == (GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ - 1) )
			{
				if ( i状態 == GAME.IＥ状態＿通常 ) // 戦闘中
				{
					d角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
				}
				else // キャプチャ中
				{
					d角度 = GAME.SearchEAngle( dＸ,dＹ );
				}

				// Three bullets at -15°, 0° and +15° around the aim direction.
				d角度差 = Math.PI / 12;
				ShotAdd( dＸ, dＹ, d角度 - d角度差 );
				ShotAdd( dＸ, dＹ, d角度 );
				ShotAdd( dＸ, dＹ, d角度 + d角度差 );
			}
		}
		
		private void ShotType3( double dＰＸ, double dＰＹ ) // 拡散大単発
		{
			double d角度;
			double d角度差;
			
			if ( i弾幕カウンタ == (GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ - 1) )
			{
				if ( i状態 == GAME.IＥ状態＿通常 ) // 戦闘中
				{
					d角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
				}
				else // キャプチャ中
				{
					d角度 = GAME.SearchEAngle( dＸ,dＹ );
				}
				
				// Twelve bullets 30° apart form a full ring that starts at the aim direction.
				d角度差 = Math.PI / 6;

				for ( int i = 0; i < 12; i++ )
				{
					ShotAdd( dＸ, dＹ, d角度 + i * d角度差 );
				}
			}
		}
		
		private void ShotType4( double dＰＸ, double dＰＹ ) // 拡散小連射
		{
			double d角度;
			double d回転角度;

			if ( i弾幕カウンタ % 3 == 0&i弾幕カウンタ < 72 )
			{
				if ( i状態 == GAME.IＥ状態＿通常 ) // 戦闘中
				{
					d角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
				}
				else // キャプチャ中
				{
					d角度 = GAME.SearchEAngle( dＸ,dＹ );
				}
				
				// Every 3rd frame below 72 gives 24 shots. The offset grows 10° per counter step,
				// so 30° per shot.
				d回転角度 = Math.PI * i弾幕カウンタ * 10 / 180;
				ShotAdd( dＸ, dＹ, d角度 + d回転角度 );
			}
		}

		private void ShotType5( double dＰＸ, double dＰＹ ) // 単発連射
		{
			double d角度;

			if ( i弾幕カウンタ % 2 == 0 && ( (i弾幕カウンタ >= 0 && i弾幕カウンタ <= 60) || (i弾幕カウンタ >= 120 && i弾幕カウンタ <= 180) ) )
			{
				if ( i弾幕カウンタ >= 0 && i弾幕カウンタ <= 60 )
				{
					if ( i状態 == GAME.IＥ状態＿通常 ) // 戦闘中
					{
						d角度 = Math.PI / 2;
					}
					else // キャプチャ中
					{
						d角度 = -Math.PI / 2;
					}
				}
				else
				{
					if ( i状態 == GAME.IＥ状態＿通常 ) // 戦闘中
					{
						d角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
					}
					else // キャプチャ中
					{
						d角度 = GAME.SearchEAngle( dＸ,dＹ );
					}
				}
				ShotAdd( dＸ, dＹ, d角度 );
			}
		}
		
		private void ShotType6( double dＰＸ, double dＰＹ ) // ドーナツ
		{
			double d発射Ｘ = 0;
			double d発射Ｙ = 0;
			double d角度 = 0;
			double d弾速度;

			// Every 60 frames it spawns 36 bullets, 10° apart, on a circle of the real radius. In
			// the first third of the cycle they converge on the centre, in the second third they
			// fly toward the player, and in the last third they also fly toward the player but the
			// lower half of the ring changes speed.
			if ( i弾幕カウンタ % 60 == 0 )
			{
				for ( int i = 0; i < 36; i++ )
				{
					d角度 = Math.PI * i * 10/ 180;
					d発射Ｘ = dＸ + GAME.etＥタイプ[iタイプ].i実半径 * Math.Cos( d角度 );
					d発射Ｙ = dＹ + GAME.etＥタイプ[iタイプ].i実半径 * Math.Sin( d角度 );

					if ( i弾幕カウンタ < GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ / 3 ) // 円から中心に
					{
						d角度 = Math.Atan2( dＹ-d発射Ｙ, dＸ-d発射Ｘ );
						ShotAdd( d発射Ｘ, d発射Ｙ, d角度 );
					}
					else if ( i弾幕カウンタ < GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ * 2 / 3 )
					{
						d角度 = Math.Atan2( dＰＹ-dＹ, dＰＸ-dＸ );
						ShotAdd( d発射Ｘ, d発射Ｙ, d角度 );
					}
					else
					{
						d角度 = Math.Atan2( dＰＹ-dＹ, dＰＸ-dＸ );
						
						if ( i > 17 )
						{
							// For i from 18 to 35 the speed factor is 1+sin(PI*(i-18)/18). For
							// example, i=27 gives twice the base speed, and i=18 gives exactly the
							// base speed.
							d弾速度 = GAME.estＥ弾幕タイプ[i弾幕タイプ].d速度 * ( 1 + Math.Sin( Math.PI * (i - 18) / 18 ) );
							ShotAdd( d発射Ｘ, d発射Ｙ, d角度, d弾速度 );
						}
						else
						{
							ShotAdd( d発射Ｘ, d発射Ｙ, d角度 );
						}
					}
				}
			}
		}
		
		private void ShotType7() // 渦 
		{
			double d発射Ｘ;
			double d発射Ｙ;
			double d角度;
			double d回転角度;
			int i回転方向 = 0;

			// Fires every 3rd frame in the first 60 of each 120 frames. The spin is clockwise in
			// the first half of the cycle and reversed in the second.
			if ( i弾幕カウンタ % 3 == 0 && i弾幕カウンタ % 120 < 60 )
			{
				if ( i弾幕カウンタ < GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ / 2 )
				{
					i回転方向 = 1;
				}
				else
				{
					i回転方向 = -1;
				}

				d回転角度 = Math.PI * i回転方向 * i弾幕カウンタ / 180;

				// 15 bullets 10° apart fan over 140° from the ring edge. The whole fan turns 1°
				// per counter step.
				for ( int i = 0; i < 15; i++ )
				{
					d角度 = Math.PI * i回転方向 * i * 10/ 180 + d回転角度;
					d発射Ｘ = dＸ + GAME.etＥタイプ[iタイプ].i実半径 * Math.Cos( d角度 );
					d発射Ｙ = dＹ + GAME.etＥタイプ[iタイプ].i実半径 * Math.Sin( d角度 );

					ShotAdd( d発射Ｘ, d発射Ｙ, d角度 );
				}
			}
		}

		private void ShotType8( double dＰＸ, double dＰＹ ) // 乱射
		{
			double d発射Ｘ;
			double d発射Ｙ;
			double d角度;
			int i左右 = 0;

			if ( i弾幕カウンタ % 2 == 0 )
			{
				// The muzzle side flips every 50 frames. A 7.2° step per frame completes one 360°
				// circle of radius half the real radius in those 50 frames.
				if ( i弾幕カウンタ / 50 % 2 == 0 )
				{
					i左右 = 1;
				}
				else
				{
					i左右 = -1;
				}

				d角度 = Math.PI * i弾幕カウンタ * 7.2 / 180;
				d発射Ｘ = dＸ - i左右 * GAME.etＥタイプ[iタイプ].i実半径 / 2 + i左右 * Math.Cos( d角度 ) * GAME.etＥタイプ[iタイプ].i実半径 / 2;
				d発射Ｙ = dＹ + Math.Sin( d角度 ) * GAME.etＥタイプ[iタイプ].i実半径 / 2;
				
				// During counters 0–99, 200–299 and so on, shots aim at the player. Otherwise they
				// follow the circling angle.
				if ( i弾幕カウンタ / 100 % 2 == 0 ) // 100 * i->左右交互に狙い打ち
				{
					d角度 = Math.Atan2( dＰＹ - dＹ, dＰＸ - dＸ );
				}

				ShotAdd( d発射Ｘ, d発射Ｙ, d角度 );
			}
		}

		public bool HitCheck( double wdＸ, double wdＹ, int wi半径 )
		{
			// Exploding or unused enemies never collide. The test is circle against circle using
			// the type's real radius.
			if ( i使用中フラグ == 1 && b爆発中フラグ == false )
			{
				if ( FUNC.HitCheckCC( wdＸ, wdＹ, wi半径, dＸ, dＹ, GAME.etＥタイプ[iタイプ].i実半径 ) == true )
				{
					return true;
				}
			}
			return false;
		}
		
		public void Damage( int iダメージ, ref int i使用数 )
		{
			// Hits are ignored while invincible or exploding. Every accepted hit, even a fatal
			// one, starts a new invincibility period.
			if ( i使用中フラグ == 1 && b無敵フラグ == false && b爆発中フラグ == false )
			{
				iＨＰ -= iダメージ;

				if ( iＨＰ <= 0 )
				{
					iＨＰ = 0;

					GAME.ScoreAdd( GAME.etＥタイプ[iタイプ].iスコア );
					GAME.EnergyCharge( GAME.etＥタイプ[iタイプ].iＨＰ );

					// The boss enters the timed explosion handled in Move instead of being freed
					// at once, and the kill count is added when that ends.
					if ( GAME.bボス戦フラグ == true && i番号 == GAME.iボス番号 )
					{
						b爆発中フラグ = true;
						i爆発カウンタ = 0;
						GAME.bロールフラグ = false;
					}
					else
					{
						GAME.ExplosionAdd( dＸ, dＹ, GAME.etＥタイプ[iタイプ].i爆発タイプ );

						i使用中フラグ = 0; // 未使用にする
						i使用数 = i使用数 - 1;
						
						// Any non-normal state holds a capture slot, which is released here.
						if ( i状態 != GAME.IＥ状態＿通常 )
						{
							GAME.CaptureDelete( iキャプチャ番号 );
						}
						
						GAME.iＰ撃破数++;
					}
				}

				b無敵フラグ = true;
				i無敵カウンタ = 0;
				GAME.seＳＥ.FlagOn( GAME.IＳＥ＿Ｅダメージ );
			}
		}

		public void CapturedCheck()
		{
			int i;
			
			// The boss can never be captured.
			if ( GAME.bボス戦フラグ == false || i番号 != GAME.iボス番号 )
			{
				// Capture succeeds on difficulty 0, at low HP, at half HP or less, or on a random
				// roll. With HP 80 of 100 the roll GetRand(100) must reach 79.
				if ( i状態 == GAME.IＥ状態＿通常 && ( GAME.i難易度 == 0 || iＨＰ <= GAME.Iキャプチャ可能ＨＰ || iＨＰ <= GAME.etＥタイプ[iタイプ].iＨＰ / 2 || 
					DX.GetRand( 100 ) >= 100 * iＨＰ / GAME.etＥタイプ[iタイプ].iＨＰ - 1 ) )
				{

					i = GAME.CaptureAdd( i番号 );
					
					// CaptureAdd returning -1 leaves the enemy uncaptured.
					if ( i != -1 )
					{
						GAME.ScoreAdd( GAME.etＥタイプ[iタイプ].iスコア / 2 );
						GAME.EnergyCharge( GAME.etＥタイプ[iタイプ].iＨＰ );

						iキャプチャ番号 = i;
						i状態 = GAME.IＥ状態＿キャプチャ;
						GAME.iＰキャプチャ数++;
						GAME.PopAdd( (int)dＸ, (int)dＹ, "Capture!!", DX.GetColor( 255, 127, 0 ) );
					}
				}
			}
		}

		public bool Delete( ref int i使用数 )
		{
			if ( i使用中フラグ == 1 )
			{
				i使用中フラグ = 0;
				i使用数 = i使用数 - 1;
				return true;
			}
			return false;
		}

		public void Draw( ref int i処理数 )
		{
			int iコマ;

			if ( i使用中フラグ == 1 )
			{
				// Invincible enemies are drawn half transparent. The blend mode is reset
				// afterwards so later draws are unaffected.
				if ( b無敵フラグ == true )
				{
					DX.SetDrawBlendMode( DX.DX_BLENDMODE_ALPHA, 127 );
				}

				// The animation frame advances every 30 ticks of the global time counter.
				iコマ = GAME.i時間カウンタ / 30;

				DX.DrawGraph( (int)(dＸ - GAME.etＥタイプ[iタイプ].iＨサイズＸ), (int)(dＹ - GAME.etＥタイプ[iタイプ].iＨサイズＹ), 
					GAME.i敵ＧＨ[iＧＨ番号, iコマ], DX.TRUE );

				if ( b無敵フラグ == true )
				{
					DX.SetDrawBlendMode( DX.DX_BLENDMODE_NOBLEND, 0 );
				}
				
				if ( i状態 == GAME.IＥ状態＿キャプチャ )
				{
					DX.DrawString( (int)dＸ - 40, (int)dＹ - 5, "Captured", DX.GetColor( 255, 255, 0 ) );
				}

				i処理数++;
			}
		}
	}
}
