using DxLibDLL;

namespace stg_unite
{
	/// <summary>
	/// Sound effects. FlagOn marks a slot, and Play, called once a frame, plays each marked slot once
	/// and clears the marks, so a sound flagged many times in one frame plays once.
	/// </summary>
	class SE
	{
		private int[] iＳＥＳＨ = new int[GAME.IＳＥＳＨ最大数];
		private bool[] bＯＮフラグ = new bool[GAME.IＳＥＳＨ最大数];

		public void Load()
		{
			iＳＥＳＨ[GAME.IＳＥ＿セレクト] = DX.LoadSoundMem( GAME.S音フォルダ + "select.wav" );
			iＳＥＳＨ[GAME.IＳＥ＿決定] = DX.LoadSoundMem( GAME.S音フォルダ + "decide.wav" );
			iＳＥＳＨ[GAME.IＳＥ＿Ｐ弾[0]] = DX.LoadSoundMem( GAME.S音フォルダ + "pshot1.wav" );
			iＳＥＳＨ[GAME.IＳＥ＿Ｐ弾[1]] = DX.LoadSoundMem( GAME.S音フォルダ + "pshot2.wav" );
			iＳＥＳＨ[GAME.IＳＥ＿Ｐ弾[2]] = DX.LoadSoundMem( GAME.S音フォルダ + "pshot3.wav" );
			iＳＥＳＨ[GAME.IＳＥ＿爆発] = DX.LoadSoundMem( GAME.S音フォルダ + "explosion.wav" );
			iＳＥＳＨ[GAME.IＳＥ＿Ｐダメージ] = DX.LoadSoundMem( GAME.S音フォルダ + "pdamage.wav" );
			iＳＥＳＨ[GAME.IＳＥ＿Ｅダメージ] = DX.LoadSoundMem( GAME.S音フォルダ + "edamage.wav" );
		}

		public void FlagOn( int wi番号 )
		{
			bＯＮフラグ[wi番号] = true;
		}

		public void Play()
		{
			for ( int i = 0; i < GAME.IＳＥＳＨ最大数; i++ )
			{
				if ( bＯＮフラグ[i] == true )
				{
					DX.PlaySoundMem( iＳＥＳＨ[i], DX.DX_PLAYTYPE_BACK );
					bＯＮフラグ[i] = false; // 鳴らしたら印を消す
				}
			}
		}
	}
}
