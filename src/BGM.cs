using DxLibDLL;

namespace stg_unite
{
	/// <summary>
	/// Background music. The stage loop plays a slot on a loop while a stage runs and stops it when
	/// the stage is left.
	/// </summary>
	class BGM
	{
		private int[] iＢＧＭＳＨ = new int[GAME.IＢＧＭＳＨ最大数];

		public void Load()
		{
			iＢＧＭＳＨ[GAME.IＢＧＭ＿ステージ１] = DX.LoadSoundMem( GAME.S音フォルダ + "stage1.wav" );
		}

		public void Play( int wi番号 )
		{
			DX.PlaySoundMem( iＢＧＭＳＨ[wi番号], DX.DX_PLAYTYPE_LOOP );
		}

		public void Stop( int wi番号 )
		{
			DX.StopSoundMem( iＢＧＭＳＨ[wi番号] );
		}
	}
}
