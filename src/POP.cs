/*
 * Floating text slot: Init places a string, Move lifts it one pixel per frame and frees it after
 * Iポップ最大カウンタ frames, decrementing the caller's use count.
 */
using DxLibDLL;

namespace stg_unite
{
	class POP
	{
		public int i使用中フラグ = 0;

		private int iＸ = 0;
		private int iＹ = 0;

		private string s文字 = string.Empty;
		private int i色 = 0;
		private int iカウンタ = 0;

		public POP()
		{
		}

		public int GetValidFlag()
		{
			return i使用中フラグ;
		}
		
		public void Init( int wiＸ, int wiＹ, string ws文字, int wi色 )
		{
			i使用中フラグ = 1;
			iＸ = wiＸ;
			iＹ = wiＹ;
			s文字 = ws文字;
			i色 = wi色;
			iカウンタ = 0;
		}

		public void Move(ref int i処理数, ref int i使用数 )
		{
			if ( i使用中フラグ == 1 )
			{
				iＹ--;
				iカウンタ++;

				if ( iカウンタ >= GAME.Iポップ最大カウンタ )
				{
					i使用中フラグ = 0; // 未使用にする
					i使用数--;
				}
				i処理数++;
			}
		}

		public void Draw(ref int i処理数 )
		{
			if ( i使用中フラグ == 1 )
			{
				DX.DrawString( iＸ, iＹ, s文字, i色 );
				i処理数++;
			}
		}
	}
}
