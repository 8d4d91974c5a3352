using System;
using DxLibDLL;

namespace stg_unite
{
	/// <summary>
	/// One pooled explosion piece. i使用中フラグ is 1 while the piece flies; ExplosionAdd starts
	/// I爆発単位数 of them at one point, each in a random direction, so they fly apart.
	/// </summary>
	class EXPLOSION
	{
		public int i使用中フラグ = 0;
		private double dＸ = 0;
		private double dＹ = 0;
		private double d速度Ｘ = 0;
		private double d速度Ｙ = 0;
		private int iカウンタ = 0;
		private int iタイプ = 0;

		public int GetValidFlag()
		{
			return i使用中フラグ;
		}

		public void Init( double wdＸ, double wdＹ, int wiタイプ )
		{
			double d角度;
			double d速度;

			i使用中フラグ = 1;
			iタイプ = wiタイプ;
			dＸ = wdＸ;
			dＹ = wdＹ;

			// The direction is any whole degree and the speed 0 to 4 in steps of 0.5.
			d角度 = Math.PI * DX.GetRand( 359 ) / 180;
			d速度 = DX.GetRand( 8 ) / 2.0;
			d速度Ｘ = Math.Cos( d角度 ) * d速度;
			d速度Ｙ = Math.Sin( d角度 ) * d速度;
			iカウンタ = 0;

			GAME.seＳＥ.FlagOn( GAME.IＳＥ＿爆発 );
		}

		public void Explode( ref int i処理数, ref int i使用数 )
		{
			if ( i使用中フラグ == 1 )
			{
				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
				iカウンタ++;

				// The piece frees its slot after I爆発最大カウンタ frames of its type.
				if ( iカウンタ >= GAME.I爆発最大カウンタ[iタイプ] )
				{
					i使用中フラグ = 0; // 未使用にする
					i使用数--;
				}
				i処理数++;
			}
		}

		public void Draw( ref int i処理数 )
		{
			int iコマ = 0;

			if ( i使用中フラグ == 1 )
			{
				// Frame changes every 3 counts, as the shots do.
				iコマ = (iカウンタ / 3) % 10 % 2;

				// Position is the centre, so the image is drawn shifted up-left by the half size.
				DX.DrawGraph( (int)dＸ - GAME.IＥＸＨサイズＸ[iタイプ], (int)dＹ - GAME.IＥＸＨサイズＹ[iタイプ],
					GAME.i爆発ＧＨ[iタイプ, iコマ], DX.TRUE );

				i処理数++;
			}
		}
	}
}
