using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace stg_unite
{
	/// <summary>
	/// Key config. iキー holds one pad button bit an action, indexed by GAME's Iキー＿ constants,
	/// and is saved to data\KeyConfig.csv as the button numbers.
	/// </summary>
	class KEYCONFIG
	{
		private const int Iキー数 = 6;
		private const int I方向キー = 0xF;      // 下(1)、左(2)、右(4)、上(8)
		private const int Iボタン１ = 0x10;     // ボタン１のビット、以降１つずつ上のビット
		private const int I最大ボタン番号 = 28;
		private const string Sファイル名 = "KeyConfig.csv";
		private static string[] Sキー名 = { "決定", "ショット", "レーザー", "キャプチャ", "低速移動", "ポーズ" };
		private static int[] I初期ボタン番号 = { 1, 1, 2, 3, 4, 10 };

		public int[] iキー = new int[Iキー数];

		public KEYCONFIG()
		{
			Reset();
		}

		/// <summary>
		/// Reads the saved key config. Where there is no saved file yet the defaults stand; -1 only
		/// when a saved file can't be read.
		/// </summary>
		public int init()
		{
			FileStream fsデータ;
			StreamReader srデータ;
			string[] sデータ;
			int iループ用Ｍａｘ = 0;

			Reset();

			try {
				using(fsデータ = new FileStream(GAME.Sデータフォルダ + Sファイル名, FileMode.Open, FileAccess.Read))
				using(srデータ = new StreamReader(fsデータ, Encoding.GetEncoding("Shift_JIS"))) {

					//ストリームの最後まで読み込む
					while(srデータ.Peek() != -1 && iループ用Ｍａｘ < Iキー数) {

						//テキストを読み込む
						sデータ = srデータ.ReadLine().Split(',');

						//空白があったらそこで終わらせる
						if(sデータ[0].Replace("\"", string.Empty) == string.Empty) break;

						//コメントアウト行でないなら
						if(sデータ[0].Replace("\"", string.Empty).Substring(0, 1) != "#") {
							iキー[iループ用Ｍａｘ] = Iボタン１ << (int.Parse(sデータ[1]) - 1);
							iループ用Ｍａｘ++;
						}
					}
				}
			} catch(FileNotFoundException) {
				//保存がまだないなら初期状態のまま
				return 0;
			} catch(Exception e) {
				MessageBox.Show("キーコンフィグデータ読み込み失敗\n" + e.ToString(), "エラー");
				return -1;
			}

			return 0;
		}

		public int GetValidKeyNum()
		{
			return Iキー数;
		}

		public string GetButtonName( int wi番号 )
		{
			return Sキー名[wi番号];
		}

		/// <summary>
		/// The pad button number of the action's bit: 0x10 is button 1, 0x20 button 2, and so on.
		/// </summary>
		public int GetButtonNo( int wi番号 )
		{
			for ( int i = 1; i <= I最大ボタン番号; i++ )
			{
				if ( iキー[wi番号] == Iボタン１ << (i - 1) )
				{
					return i;
				}
			}
			return 0;
		}

		/// <summary>
		/// Takes the newly pressed bits of the cursor's row. Direction bits are never taken, since
		/// they move the cursor; with no button bit left it returns -1, else the lowest button is
		/// given to the action.
		/// </summary>
		public int Set( int wi番号, int wiビット )
		{
			int iボタン = wiビット & ~I方向キー;

			if ( iボタン == 0 )
			{
				return -1;
			}

			iキー[wi番号] = iボタン & -iボタン; // 一番下のビットだけ
			return 0;
		}

		public void Reset()
		{
			for ( int i = 0; i < Iキー数; i++ )
			{
				iキー[i] = Iボタン１ << (I初期ボタン番号[i] - 1);
			}
		}

		public int SaveKeyConfigData()
		{
			try {
				using(StreamWriter swデータ = new StreamWriter(GAME.Sデータフォルダ + Sファイル名, false, Encoding.GetEncoding("Shift_JIS"))) {
					swデータ.WriteLine("#動作,ボタン番号");
					for(int i = 0; i < Iキー数; i++) {
						swデータ.WriteLine(Sキー名[i] + "," + GetButtonNo(i));
					}
				}
			} catch(Exception e) {
				MessageBox.Show("キーコンフィグデータ保存失敗\n" + e.ToString(), "エラー");
				return -1;
			}

			return 0;
		}
	}
}
