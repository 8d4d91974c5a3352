/*
 * Each instance is one enemy bullet slot: Init marks it in use, Move steps it by a fixed velocity
 * and frees it off screen, HitCheck and Delete free it on contact or on request, and Draw blits
 * one of two frames. Every freeing path decrements the caller's ref in-use count, which Init
 * leaves untouched.
 */
using System;
using DxLibDLL;

namespace stg_unite
{

	class ESHOT
	{
		public	int			i使用中フラグ = 0;
		double	dＸ = 0, dＹ = 0;
		double	d速度Ｘ = 0, d速度Ｙ = 0;
		int		iカウンタ = 0;
		int		iタイプ = 0;
		int		i最低保持カウンタ = 0;
		int		iＥ番号 = 0;
		int		iＥＩＤ = 0;

		public	int	GetValidFlag(){ return i使用中フラグ; }
		public	int	GetMyType(){ return iタイプ; }
		public	double	GetX(){ return dＸ; }
		public	double	GetY(){ return dＹ; }
		public	int	GetEnNum(){ return iＥ番号; }
		public	int	GetEnID(){ return iＥＩＤ; }


		public void Init(double wdＸ, double wdＹ, double wd角度, double wd速度, int wiタイプ, int wi最低保持カウンタ, int wi番号, int wiＩＤ)
		{
			i使用中フラグ = 1;
			iタイプ = wiタイプ;

			dＸ = wdＸ; dＹ = wdＹ;
			// The angle is in radians, so angle 0 at speed 3 gives velocity (3, 0).
			d速度Ｘ = Math.Cos(wd角度) * wd速度;
			d速度Ｙ = Math.Sin(wd角度) * wd速度;

			iカウンタ = 0;
			i最低保持カウンタ = wi最低保持カウンタ;

			iＥ番号 = wi番号;
			iＥＩＤ = wiＩＤ;
		}

		public void Move(ref int i処理数, ref int i使用数)
		{
			if(i使用中フラグ == 1)
			{
				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
				iカウンタ++;

				//最低保持カウンタを超えて、画面外に弾がいったらターミネイト
				if(	iカウンタ > i最低保持カウンタ && (
					dＸ + GAME.ebtＥ弾タイプ[iタイプ].iＨサイズＸ < -GAME.I消去余裕幅 || dＸ - GAME.ebtＥ弾タイプ[iタイプ].iＨサイズＸ > GAME.I画面幅 + GAME.I消去余裕幅 ||
					dＹ + GAME.ebtＥ弾タイプ[iタイプ].iＨサイズＹ < -GAME.I消去余裕幅 || dＹ - GAME.ebtＥ弾タイプ[iタイプ].iＨサイズＹ > GAME.I画面高 + GAME.I消去余裕幅))
				{
					i使用中フラグ = 0;
					i使用数--;
				}

				i処理数++;
			}
		}

		public bool HitCheck(double wdＸ, double wdＹ, int wiＨサイズＸ, int wiＨサイズＹ, ref int i使用数)
		{
			if(i使用中フラグ == 1)
			{
				if(FUNC.HitCheckRR(wdＸ, wdＹ, wiＨサイズＸ, wiＨサイズＹ, dＸ, dＹ, GAME.ebtＥ弾タイプ[iタイプ].i実ＨサイズＸ, GAME.ebtＥ弾タイプ[iタイプ].i実ＨサイズＹ))
				{
					i使用中フラグ = 0;
					i使用数--;
					return true;
				}
			}
			return false;
		}

		//自機と円の場合
		public bool HitCheck(double wdＸ, double wdＹ, int wi半径, ref int i使用数)
		{
			if(i使用中フラグ == 1)
			{
				if(FUNC.HitCheckCC(wdＸ, wdＹ, wi半径, dＸ, dＹ, GAME.ebtＥ弾タイプ[iタイプ].i実半径))
				{
					i使用中フラグ = 0;
					i使用数--;
					return true;
				}
			}
			return false;
		}

		public bool Delete(ref int i使用数)
		{
			if(i使用中フラグ == 1)
			{
				i使用中フラグ = 0;
				i使用数--;
				return true;
			}

			return false;
		}

		public void Draw(ref int i処理数)
		{
			int iＧＨ = 0;
			int iコマ = 0;

			if(i使用中フラグ == 1)
			{
				// Both modulos reduce to (counter/3)%2, so the frame flips every 3 Move calls:
				// counters 0 to 2 give 0, and 3 to 5 give 1.
				iコマ = (iカウンタ / 3) % 10 % 2;

				// The bullet's graphic set follows its enemy's current state, using the same index
				// in both tables.
				if(GAME.en敵[iＥ番号].GetState() == GAME.IＥ状態＿通常)
					iＧＨ = GAME.iＥ弾ＧＨ[GAME.ebtＥ弾タイプ[iタイプ].iＧＨ番号, iコマ];
				else
					iＧＨ = GAME.iＥＣ弾ＧＨ[GAME.ebtＥ弾タイプ[iタイプ].iＧＨ番号, iコマ];

				// Subtracting the size centres the sprite on the bullet's position.
				DX.DrawGraph((int)dＸ - GAME.ebtＥ弾タイプ[iタイプ].iＨサイズＸ,
							 (int)dＹ - GAME.ebtＥ弾タイプ[iタイプ].iＨサイズＹ, iＧＨ, DX.TRUE);

				i処理数++;
			}
		}
	}
}
