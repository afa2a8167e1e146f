/*
 * Parses a settings text file into the shared CommonData and the caller's list of WorkData
 * objects, collecting every problem as flags and showing them afterwards in one warning form.
 * ReadSetting loads and trims the lines. GetTagLine finds the [COMMON], [MENU] and [WORK_nnn]
 * sections and counts menu lines; SetCommonData and SetWorkMenu then fill the common settings and
 * one WorkData per work whose kind parses, and SetItemList reads each such work's H and D lines.
 * Fields are cut out of double quotes by ClipItem, made numeric by ParseValue or cut to a byte
 * limit by ParseString, then range-checked; bad values are skipped or defaulted and a flag is set
 * in CommonError, WorkError or ParamError. Menu lines carry two numberings: the position among all
 * menu lines, used for error objects and WORK_nnn tags, and the compact position in alWorkData,
 * which skips works with an invalid kind.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Resources;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
	/// <summary>
	/// コレクションデータ・コレクション明細ファイルの読み込み
	/// </summary>
	class ReadFile
	{
		//各作業の種類
		const int COLLECT_WORK				= 0;					//コレクション
		/// <summary>
		/// SetWorkKind accepts exactly the range 0 to 2, and every kind other than COLLECT_WORK is
		/// handled as a check work that keeps a single bar-code-only master data item.
		/// </summary>
		const int PAIR_CHECK_WORK			= 1;					//ペア
		const int MULTI_CHECK_WORK			= 2;					//マルチ

		//その他
		const int NON_SET					= -1;					//バーコード記号体系の省略判断用
		const int ERROR_VALUE				= -2;					//ファイル数値に対する設定用味なし数値

		//各データが取りうる設定量・文字数の制限
		const int MAX_WORK_NUM				= 10;					//作業メニューに表示する作業の最大数
		const int MAX_HEADER_NUM			= 10;					//作業あたりのヘッダー項目の最大数
		const int MAX_DATA_NUM				= 10;					//作業あたりのデータ項目の最大数
		const int LIMIT_WORK_NAME			= 14;					//作業名の最大バイト数
		const int LIMIT_ITEM_NAME			= 16;					//項目名の最大バイト数
		/// <summary>
		/// SetInputWay accepts only these three values; SetItemData reads the barcode field unless
		/// the value is INPUT_KEY, so bar-only and mixed items need one more field.
		/// </summary>
		const int INPUT_BAR					= 4;					//バーコード入力のみ
		const int INPUT_KEY					= 3;					//キー入力のみ
		const int INPUT_BOTH				= 7;					//バーコード・キーによる入力両対応
		/// <summary>
		/// SetMinDigit checks against MIN_DIGIT..MAX_DIGIT, while SetMaxDigit uses the item's own
		/// stored MinDigit as its lower bound instead of MIN_DIGIT.
		/// </summary>
		const int MIN_DIGIT					= 1;					//取りうる入力最少桁数の最小値
		const int MAX_DIGIT					= 99;					//取りうる入力最少桁数の最大値
		const int MIN_DIGIT_DEF				= 1;					//省略された場合に適用される入力最少桁数
		const int MAX_DIGIT_DEF				= 99;					//省略された場合に適用される入力最大桁数

		//バーコード
		const int BARCODE_DEF				= 8;					//バーコード記号体系が省略された場合に適用される記号体系
		const int ADD_ON_DEF				= 1;					//POS補助コードの有無の省略時設定
		const int CHECK_DIGIT_DEF			= 1;					//チェックデジットの有無の省略時設定
		const int START_CHAR_DEF			= 0;					//NW7のスタート文字の有無が省略された場合に適用されるデフォルト値
		const int STOP_CHAR_DEF				= 0;					//NW7のエンド文字の有無が省略された場合に適用されるデフォルト値
		/// <summary>
		/// Each Parse method writes one of these codes to BarcodeSet.iBarType; the multi-symbology
		/// path in SetBarcode depends on the eight codes being exactly 0 to 7.
		/// </summary>
		const int BAR_POS					= 0;					//バーコード記号体系のPOSS
		const int BAR_ITF					= 1;					//バーコード記号体系のITF
		const int BAR_STF					= 2;					//バーコード記号体系のSTF
		const int BAR_CODABAR				= 3;					//バーコード記号体系のコードバー
		const int BAR_CODE39				= 4;					//バーコード記号体系のコード39
		const int BAR_CODE93				= 5;					//バーコード記号体系のコード93
		const int BAR_CODE128				= 6;					//バーコード記号体系のコード128
		const int BAR_RSS					= 7;					//バーコード記号体系のRSS
		const int BAR_ALL					= 8;					//すべて
		const int DIGIT_ITF_MIN				= 2;					//ITFのチェックデジットの最小
		const int DIGIT_ITF_MAX				= 99;					//ITFのチェックデジットの最大
		const int DIGIT_STF_MIN				= 1;					//STFのチェックデジットの最小
		const int DIGIT_STF_MAX				= 99;					//STFのチェックデジットの最大
		const int DIGIT_CODABAR_MIN			= 3;					//コードバーのチェックデジットの最小
		const int DIGIT_CODABAR_MAX			= 99;					//コードバーのチェックデジットの最大
		const int DIGIT_CODE39_MIN			= 1;					//Code39のチェックデジットの最小
		const int DIGIT_CODE39_MAX			= 99;					//Code39のチェックデジットの最大
		const int DIGIT_CODE93_MIN			= 1;					//Code93のチェックデジットの最小
		const int DIGIT_CODE93_MAX			= 99;					//Code93のチェックデジットの最大
		const int DIGIT_CODE128_MIN			= 1;					//Code128のチェックデジットの最小
		const int DIGIT_CODE128_MAX			= 99;					//Code128のチェックデジットの最大
		const int DIGIT_RSS_MIN				= 1;					//RSSのチェックデジットの最小
		const int DIGIT_RSS_MAX				= 99;					//RSSのチェックデジットの最大
		/// <summary>
		/// Holds one parsed barcode entry; a field still at NON_SET shows that the parser for that
		/// symbology does not set it.
		/// </summary>
		class BarcodeSet												//1行分のバーコード記号体系の設定用
		{
			public int	iBarType;										//記号体系の種類
			public int	iAddOn;											//POS補助コードの有無
			public int	iCheckDigit;									//チェックデジットの有無
			public int	iStartChar;										//NW7のスタート文字の有無
			public int	iStopChar;										//NW7のエンド文字の有無

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public BarcodeSet()
			{
				// Every field starts as NON_SET so later steps can tell what a parser filled:
				// ParseItf, for example, sets only iBarType and iCheckDigit, leaving iAddOn,
				// iStartChar and iStopChar at -1.
				iBarType		= NON_SET;
				iAddOn			= NON_SET;
				iCheckDigit		= NON_SET;
				iStartChar		= NON_SET;
				iStopChar		= NON_SET;
			}
		}

		//ファイル読み込み用エラー値
		const int ERROR_SUCCESS			= 0;							//ファイル読み込みエラー値
		const int ERROR_NO_NAME			= 1;							//ファイル名が無い
		const int ERROR_PERIOD_START	= 2;							//ファイル名の先頭がピリオド
		const int ERROR_PL_PERIOD		= 3;							//ファイル名の先頭または後ろがピリオド
		const int ERROR_EXTENSION		= 4;							//ファイル名の拡張子が"INI"でない
		const int ERROR_SUPPRESSION		= 5;							//拡張子が省略されている
		const int ERROR_OVER_CHAR_NUM	= 6;							//文字数超過
		const int ERROR_SAME_NAME		= 7;							//重複ファイル名

		//読み込んだ設定ファイルの内容
		const int DEF_AUTO_POWER_OFF	= 180;							//省略された場合に適用される自動電源OFFの時間
		/// <summary>
		/// In the buzzer, volume, backlight and LCD power ranges below, -1 stands for the system
		/// setting, which is why those minimums are -1 while the auto power-off minimum is 0.
		/// </summary>
		const int SYSTEM_SET_VALUE		= -1;							//システム設定使う設定値
		const int AUTO_POWER_OFF_MIN	= 0;							//自動電源OFFの時間の最小値
		const int AUTO_POWER_OFF_MAX	= 32767;						//自動電源OFFの時間の最大値
		const int BUZZ_VIB_MIN			= -1;							//設定音・振動の最小値(システム設定)
		const int BUZZ_VIB_MAX			= 3;							//設定音・振動の最大値
		const int BUZZ_VOL_MIN			= -1;							//設定音量の最小値(システム設定)
		const int BUZZ_VOL_MAX			= 3;							//設定音量の最大値
		const int LCD_BRIGHT_MIN		= -1;							//バックライト輝度の最小値(システム設定)
		const int LCD_BRIGHT_MAX		= 5;							//バックライト輝度の最大値
		const int LCD_POWER_OFF_MIN		= -1;							//LCD電源OFF時間の最小値(システム設定)
		/// <summary>
		/// SetLCDPowerSave rounds accepted values up to a multiple of 5, so 30 is also the largest
		/// value it stores.
		/// </summary>
		const int LCD_POWER_OFF_MAX		= 30;							//LCD電源OFF時間の最大値
		const int AUTO_TIME_STAMP_MIN	= 0;							//自動タイムスタンプの最小値
		const int AUTO_TIME_STAMP_MAX	= 4;							//自動タイムスタンプの最大値
		const int OVERLAP_MIN			= 0;							//重複入力確認の最小値
		const int OVERLAP_MAX			= 1;							//重複入力確認の最大値
		const int ITEM_LIST_LINE_MAX	= 30;							//作業リストの最大文字数
		/// <summary>
		/// Fields 0 to 5 of an H/D line are marker, name, input way, min digits, max digits and
		/// overlap, so a line with one barcode entry has 7 fields and one with all eight entries
		/// has 14.
		/// </summary>
		const int ITEM_LIST_BAR_INDEX = 6;								//バーコード情報の先頭index

		//インスタンス化クラス
		CommonError		m_ceCommon = new CommonError();					//共通設定のエラー情報
		WorkError		m_weMenu = new WorkError();						//作業メニューのエラー情報
		/// <summary>
		/// One WorkError per counted menu line, in menu order, so index i matches
		/// m_weMenu.m_lParamError[i] and the tag [WORK_nnn] with nnn = i + 1, including works later
		/// dropped for an invalid kind.
		/// </summary>
		List<WorkError>	m_lweItem = new List<WorkError>();				//各作業のコレクション・明細設定のエラー情報

		/// <summary>
		/// Owned by the caller and appended to here; it receives a WorkData only for works whose
		/// kind parses. SetWorkMenu indexes it from 0, so it is expected to be empty when
		/// ReadSetting starts.
		/// </summary>
		ArrayList		alWorkData;										//作業メニュー情報格納用リスト、データはWorkDataクラス
		CommonData		cdData;											//共通設定値を格納するクラス

		string			m_strFileName;									//読み込んだファイルの名前
		/// <summary>
		/// Lines as read with trailing white space removed; every stored line number (m_iTagLine,
		/// m_iSetLine) is 1-based, so the text of a recorded line is m_strFile[line - 1].
		/// </summary>
		string[]		m_strFile;										//ファイルの各行
		/// <summary>
		/// Counts the quoted lines of the menu section, capped at MAX_WORK_NUM, including works
		/// whose kind later fails to parse.
		/// </summary>
		int				m_iWorkNum;										//ユーザが登録した作業の総数
		/// <summary>
		/// Only reported by MakeFieldError; a long line is still parsed normally.
		/// </summary>
		bool			m_bLineFieldNum;								//ファイル行項目数超過エラーの有無

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cdData">メインフォームの共通設定クラス</param>
		/// <param name="alWorkData">メインフォームの作業メニューデータ格納用リスト</param>
		public ReadFile(CommonData cdData, ArrayList alWorkData)
		{
			// The reader keeps references to the caller's objects and fills them in place instead
			// of returning new ones.
			this.cdData = cdData;
			this.alWorkData = alWorkData;
		}

		/// <summary>
		/// 設定ファイルの読み込み
		/// </summary>
		/// <param name="strFilePath">読み込むファイルのフルパス</param>
		public bool ReadSetting(string strFilePath)
		{
			//ファイル名を取得
			int iNamePos = strFilePath.LastIndexOf("\\");
			// Takes the text after the last backslash, e.g. C:\x\set.ini gives set.ini; with no
			// backslash LastIndexOf returns -1 and the whole path is kept.
			m_strFileName = strFilePath.Substring(iNamePos + 1, strFilePath.Length - iNamePos - 1);

			// Only access and I/O failures are caught; they show the exception message and return
			// false before any parsing, while other exceptions, such as an unknown encoding name
			// in GetEncoding, reach the caller.
			try
			{
				//文字コードを取得し、ファイルを行ごとに読み込み
				Encoding enc = Encoding.GetEncoding(Properties.Resources.CHAR_CODE);
				// The encoding name comes from a resource string, so the file must be stored in
				// that encoding for names and tags to decode correctly.
				m_strFile = File.ReadAllLines(strFilePath, enc);

				//項目数超過エラーおよび改行コードの切り落とし処理
				for (int i = 0; i < m_strFile.Length; i++)
				{
					//1行あたりのバイト数を超過
					if (350 < CheckString.LenByte(m_strFile[i]))
					{
						// The flag is set, but the line is still trimmed and kept like any other.
						m_bLineFieldNum = true;
					}

					//末尾の空白を削除
					m_strFile[i] = m_strFile[i].TrimEnd();
				}
			}
			catch (UnauthorizedAccessException e)
			{
				MessageBox.Show(e.Message, Properties.Resources.TITLE_APPLICATION);
				return false;
			}
			//ファイルが無い、他のプロセスが使用中など
			catch (IOException e)
			{
				MessageBox.Show(e.Message, Properties.Resources.TITLE_APPLICATION);
				return false;
			}

			//読み取ったデータを各クラスに格納
			GetTagLine();
			SetCommonData();
			SetWorkMenu();

			// Counts only works with a valid kind, so it equals the position of their WorkData in
			// alWorkData, the same numbering SetWorkMenu used.
			int iItemListIndex = 0;										//作業リスト格納用

			//各作業のコレクション・明細データの読み込み
			for (int i = 0; i < m_iWorkNum; i++)
			{
				// A work whose kind failed has no WorkData, so its [WORK_nnn] section is not read
				// and the compact index does not advance.
				if (!m_weMenu.m_lParamError[i].m_bKind)
				{
					SetItemList(iItemListIndex, i);
					iItemListIndex++;
				}
			}

			//エラーがあれば表示
			DispReadError();

			// True only means the file was read; content problems are reported through the warning
			// form, not through the return value.
			return true;
		}

		/// <summary>
		/// ファイルの解析を行う行番号[]の取得
		/// </summary>
		private void GetTagLine()
		{
			//共通設定のタグの有無および行番号を取得
			if (!SearchTag("[COMMON]", ref m_ceCommon.m_iTagLine))
			{
				// SetCommonData treats a tag line of 0 or less as no common section, so leaving
				// m_iTagLine untouched here skips that section later.
				m_ceCommon.m_bNonTag = true;
			}

			//作業メニューのタグの有無および行番号を取得
			if(!SearchTag("[MENU]", ref m_weMenu.m_iTagLine))
			{
				// When the tag is missing, m_iTagLine stays 0, so the loop below scans from the
				// first line of the file.
				m_weMenu.m_bNonTag = true;
			}

			//登録されている作業の数を取得
			//読み込んだ行の配列数のループ
			for (int i = m_weMenu.m_iTagLine; i < m_strFile.Length; i++)
			{
				//行の先頭が"なら作業メニューの行
				if (m_strFile[i].StartsWith("\""))
				{
					//コマンド機の作業数の上限を超過したかを判定
					if (MAX_WORK_NUM <= m_iWorkNum)
					{
						// The eleventh quoted menu line sets the over-limit flag and stops
						// counting, so only the first ten works are read.
						m_weMenu.m_bWorkNum = true;
						break;
					}

					//取得した作業の項目数(各作業の場所登録に関わるため)をインクリメント
					m_iWorkNum ++;
					//項目数に応じたエラー情報クラスのインスタンスを作成
					m_weMenu.m_lParamError.Add(new ParamError());
					// i + 1 is the 1-based line number; SetWorkMenu and MakeMenuError subtract 1
					// to get back to the line text.
					m_weMenu.m_lParamError[m_iWorkNum - 1].m_iSetLine = i + 1;

					//各作業のエラー情報クラスも同時追加
					m_lweItem.Add(new WorkError());
				}
				else if (m_strFile[i].StartsWith("["))
				{
					// The first later line starting with [ ends the menu section; blank or other
					// unquoted lines in between are passed over.
					break;
				}
			}

			//作業の数が0であればエラーを表示
			if (0 == m_iWorkNum)
			{
				// With no works there are no WORK tags to look up, and SetWorkMenu and SetItemList
				// then do nothing.
				m_weMenu.m_bNonSetValue = true;
				return;
			}

			//作業の数に応じて、コレクション・明細のタグの行数を取得
			for (int i = 1; i <= m_iWorkNum; i++)
			{
				// A missing tag leaves 0 here, which SetItemList treats as no section.
				int iTagLine = 0;
				//作業のタグの有無と行番号を取得
				if (!SearchTag("[WORK_" + i.ToString().PadLeft(3, '0') + "]", ref iTagLine))
				{
					m_lweItem[i - 1].m_bNonTag = true;
				}
				m_lweItem[i - 1].m_iTagLine = iTagLine;
			}
		}

		/// <summary>
		/// 指定したタグのタグの行を取得
		/// </summary>
		/// <param name="strTag">検索するタグ</param>
		/// <param name="iLine">タグの行</param>
		/// <returns>ファイル中のタグの有無</returns>
		private bool SearchTag(string strTag, ref int iLine)
		{
			// The match is exact and case-sensitive against the trimmed line, so leading spaces or
			// a lower-case tag are not found.
			bool bTagCheck = false;

			//読み込んだ行の配列数のループ
			for (int i = 0; m_strFile.Length > i; i++)
			{
				//取得した行がタグと一致
				if (strTag == m_strFile[i])
				{
					// The loop does not stop at a match, so when a tag appears twice the later
					// line wins; i + 1 is also the 0-based index of the line after the tag, where
					// callers start reading.
					bTagCheck = true;
					//取得した行番号を記憶
					iLine = i + 1;
				}
			}
			// When the tag is absent, iLine keeps whatever value the caller passed in.
			return bTagCheck;
		}

		/// <summary>
		/// 共通設定のデータをCommonDataクラスにセット
		/// </summary>
		private void SetCommonData()
		{
			List<string> lCommon = new List<string>();

			//後ほど読み込み値がセットされる項目に対して、設定ファイルにセットするべき設定かのチェック用
			cdData.InitCommonData();

			//共通設定がなかったらreturn
			if (0 >= m_ceCommon.m_iTagLine)
			{
				// A missing [COMMON] tag was already flagged by GetTagLine, so this return adds no
				// flag and CommonData keeps the values from InitCommonData.
				return;
			}

			//共通設定のタグの行にある項目、ダブルクォートを削除し格納
			bool bCommonItem = false;
			//共通設定のタグ以降の文字列のループ
			for (int i = m_ceCommon.m_iTagLine; i < m_strFile.Length; i++)
			{
				//共通設定の行の発見
				if (m_strFile[i].StartsWith("\""))
				{
					// Only the first quoted line after the tag is used; further quoted lines in
					// the section are ignored.
					m_ceCommon.m_iSetLine = i + 1;
					//ダブルクォートを抜いて取得

					lCommon = ClipItem(m_strFile[i]);
					bCommonItem = true;
					break;
				}

				//次のタグに到達したら設定値なし
				else if (m_strFile[i].StartsWith("["))
				{
					m_ceCommon.m_bNonSetValue = true;
					return;
				}
			}

			//共通設定の項目行が発見されなかったらreturn
			if (false == bCommonItem)
			{
				// Reached when the file ends after the tag without any quoted line or further tag.
				m_ceCommon.m_bNonSetValue = true;
				return;
			}

			//共通設定の項目の数だけ確認
			for (int i = 0; i < lCommon.Count; i++)
			{
				// Every field goes through ParseValue, so a non-numeric sixth or later field still
				// sets the range flag even though the switch below never stores it.
				int iValue = 0;
				//文字の数値化
				if (!ParseValue(lCommon[i], ref iValue))
				{
					m_ceCommon.m_bRange = true;
					continue;
				}

				//項目によるメッソッドへの振り分け
				switch (i)
				{
					// Field order is fixed: auto power-off, buzzer/vibration, volume, backlight,
					// LCD power save; anything past the fifth field is not stored.
					case 0:
						//自動電源OFF
						SetAutoPowerOffTime(iValue);
						break;

					case 1:
						//設定音・振動
						SetBuzzVib(iValue);
						break;

					case 2:
						//設定音量
						SetBuzzVol(iValue);
						break;

					case 3:
						//バックライト輝度
						SetLCDBright(iValue);
						break;

					case 4:
						//LCD電源OFF時間
						SetLCDPowerSave(iValue);
						break;
				}
			}

			//取得した項目数が不足している場合エラーを表示
			if (5 > lCommon.Count)
			{
				// Missing fields are only reported; their settings keep whatever InitCommonData
				// set.
				m_ceCommon.m_bCount = true;
			}
		}

		/// <summary>
		/// 自動電源OFFをCommonDataクラスにセット
		/// </summary>
		/// <param name="iValue">設定ファイルから取得した文字を数値化した値</param>
		private void SetAutoPowerOffTime(int iValue)
		{
			//数値が取りうるデータ量ならデータ登録
			if (AUTO_POWER_OFF_MIN <= iValue && AUTO_POWER_OFF_MAX >= iValue)
			{
				// Values outside 0..32767 leave cdData unchanged and only set the range flag.
				cdData.AutoPowerOff = iValue;
				return;
			}
			//数値がとりうるデータ量でなかったらエラーを表示
			else
			{
				m_ceCommon.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// 設定音・振動データをCommonDataクラスにセット
		/// </summary>
		/// <param name="iValue">設定ファイルから取得した文字を数値化した値</param>
		private void SetBuzzVib(int iValue)
		{
			//数値が取りうるデータ量ならデータ登録
			if (BUZZ_VIB_MIN <= iValue && BUZZ_VIB_MAX >= iValue)
			{
				cdData.BuzzVib = iValue;
				return;
			}
			//数値が取りうるデータ量でないならエラーを表示
			else
			{
				m_ceCommon.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// 設定音量をCommonDataクラスにセット
		/// </summary>
		/// <param name="iValue">設定ファイルから取得した文字を数値化した値</param>
		private void SetBuzzVol(int iValue)
		{
			//数値が取りうるデータ量ならデータ登録
			if (BUZZ_VOL_MIN <= iValue && BUZZ_VOL_MAX >= iValue)
			{
				cdData.BuzzVol = iValue;
				return;
			}
			//数値が取りうるデータ量でないならエラーを表示
			else
			{
				m_ceCommon.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// バックライト輝度をCommonDataクラスにセット
		/// </summary>
		/// <param name="iValue">設定ファイルから取得した文字を数値化した値</param>
		private void SetLCDBright(int iValue)
		{
			//数値が取りうるデータ量ならデータ登録
			if (LCD_BRIGHT_MIN <= iValue && LCD_BRIGHT_MAX >= iValue)
			{
				cdData.LCDBright = iValue;
				return;
			}
			//数値が取りうるデータ量でないならエラーを表示
			else
			{
				m_ceCommon.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// LCD電源OFF時間をCommonDataクラスにセット
		/// </summary>
		/// <param name="iValue">設定ファイルから取得した文字を数値化した値</param>
		private void SetLCDPowerSave(int iValue)
		{
			//数値が取りうるデータ量ならデータ登録
			if (LCD_POWER_OFF_MIN <= iValue && LCD_POWER_OFF_MAX >= iValue)
			{
				//システム設定の場合はそのまま、それ以外は5秒単位に切り上げた値を格納
				if (LCD_POWER_OFF_MIN == iValue)
				{
					cdData.LCDPowerSave = iValue;
				}
				else
				{
					// Rounds up to the next multiple of 5 with integer division: 7 gives (7+4)/5 =
					// 2 and then 10, 26 gives 30, while 0 and 30 stay as they are.
					int iDataInt = (iValue + 4) / 5;
					iDataInt *= 5;
					cdData.LCDPowerSave = iDataInt;
				}

				return;
			}
			//数値が取りうるデータ量でないならエラーを表示
			else
			{
				m_ceCommon.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// 作業メニューのデータをWorkDataクラスにセット
		/// </summary>
		private void SetWorkMenu()
		{
			//作業が一つもないならreturn
			if (0 == m_iWorkNum)
			{
				return;
			}

			// Set when field 0 fails, so the remaining fields of that line are not read and no
			// WorkData exists for that work.
			bool bKind = false;						//作業の種類の取得の成否
			// Advances only for works that got a WorkData, so it indexes alWorkData while i
			// indexes the menu lines and their error objects.
			int iItemListIndex = 0;					//作業リスト用の項目インデックス(種類を取得できなかった作業は除く)

			//作業の数だけループ
			for (int i = 0; i < m_iWorkNum; i++)
			{
				// The menu line is fetched again through its recorded 1-based line number.
				List<string> lspWorkMenu;

				//各作業の項目を取得
				lspWorkMenu = ClipItem(m_strFile[m_weMenu.m_lParamError[i].m_iSetLine - 1]);

				//各作業の項目を解析
				for (int j = 0; j < lspWorkMenu.Count; j++)
				{
					// Fields map by position: 0 kind, 1 name, 2 time stamp, 3 file name; any
					// further fields are ignored.
					switch (j)
					{
						case 0:
							//作業の種類
							SetWorkKind(lspWorkMenu[j], i);
							if (m_weMenu.m_lParamError[i].m_bKind)
							{
								//作業の種類を取得できていなかったらこの作業は除外してforを抜ける
								bKind = true;
							}
							break;

						case 1:
							//作業名
							SetWorkName(lspWorkMenu[j], iItemListIndex, i);
							break;

						// The time stamp field is read only for collection works; for check works
						// it is skipped and TimeStamp keeps its existing value.
						case 2:
							//自動タイムスタンプ(コレクションのみ)
							if (COLLECT_WORK == ((WorkData)alWorkData[iItemListIndex]).WorkType)
							{
								SetTimeStamp(lspWorkMenu[j], iItemListIndex, i);
							}
							break;

						case 3:
							//ファイル名
							SetFileName(lspWorkMenu[j], iItemListIndex, i);
							break;

						default:
							break;
					}

					//作業の種類がうまく取れていなかったらこの作業は除外してforを抜ける
					if (bKind)
					{
						break;
					}
				}

				//今回の作業に関してエラーフラグがセットされていたら通常処理スキップ
				if (bKind)
				{
					// Reset so the next work starts clean; iItemListIndex is not advanced because
					// no WorkData was added for this one.
					bKind = false;
					continue;
				}

				//今回読み込んだ項目数チェック
				if (COLLECT_WORK == ((WorkData)alWorkData[iItemListIndex]).WorkType)
				{
					//今回の項目数が不足していた場合エラーを表示
					if (4 > lspWorkMenu.Count)
					{
						// A collection line needs all four fields and a check line needs only kind
						// and name, so a pair line holding just its kind field is flagged as
						// short.
						m_weMenu.m_lParamError[i].m_bCount = true;
					}
				}
				else if (2 > lspWorkMenu.Count)
				{
					//今回の項目数が不足していた場合エラーを表示
					m_weMenu.m_lParamError[i].m_bCount = true;
				}

				//作業リストの次の項目へ
				iItemListIndex ++;
			}
		}

		/// <summary>
		/// WorkDataクラスに作業の種類をセット
		/// </summary>
		/// <param name="strMenuParam">作業メニューの項目</param>
		/// <param name="iErrorIndex">エラー情報クラスの配列の要素番号</param>
		private void SetWorkKind(string strMenuParam, int iErrorIndex)
		{
			//文字を数値に変換
			int iDataInt = 0;
			// The kind is the only menu field whose failure drops the whole work; the other fields
			// only set flags.
			bool bParse = ParseValue(strMenuParam, ref iDataInt);

			//数値化できていないならエラーを表示
			if(false == bParse)
			{
				m_weMenu.m_lParamError[iErrorIndex].m_bKind = true;
				return;
			}

			//作業の種類がとりうる数なら、WorkDataクラスのインスタンスを追加
			if (COLLECT_WORK <= iDataInt && MULTI_CHECK_WORK >= iDataInt)
			{
				// Appended, so its position in alWorkData equals the number of earlier works whose
				// kind parsed.
				alWorkData.Add(new WorkData(iDataInt));
				return;
			}

			//値が範囲外ならエラーを表示
			m_weMenu.m_lParamError[iErrorIndex].m_bKind = true;
		}

		/// <summary>
		/// WorkDataクラスに作業名をセット
		/// </summary>
		/// <param name="strMenuParam">作業メニューの項目</param>
		/// <param name="iWorkIndex">作業メニュー(作業リスト)の配列の要素番号</param>
		/// <param name="iErrorIndex">エラー情報クラスの配列の要素番号</param>
		private void SetWorkName(string strMenuParam, int iWorkIndex, int iErrorIndex)
		{
			//文字数解析
			bool bMenuCount = ParseString(ref strMenuParam, LIMIT_WORK_NAME);

			//文字数超過したらエラーを表示
			if (false == bMenuCount)
			{
				// The name is still stored, already cut by ParseString to at most LIMIT_WORK_NAME
				// bytes.
				m_weMenu.m_lParamError[iErrorIndex].m_bName = true;
			}

			//作業名をWorkDataクラスに格納
			((WorkData)alWorkData[iWorkIndex]).WorkName = strMenuParam;
		}

		/// <summary>
		/// WorkDataクラスに自動タイムスタンプ値をセット
		/// </summary>
		/// <param name="strMenuParam">作業メニューの項目</param>
		/// <param name="iWorkIndex">作業メニュー(作業リスト)の配列の要素番号</param>
		/// <param name="iErrorIndex">エラー情報クラスの配列の要素番号</param>
		private void SetTimeStamp(string strMenuParam, int iWorkIndex, int iErrorIndex)
		{
			//文字を数値化
			int iDataInt = 0;
			bool bParse = ParseValue(strMenuParam, ref iDataInt);

			//数値化できていないならエラーを表示
			if (COLLECT_WORK == ((WorkData)alWorkData[iWorkIndex]).WorkType)
			{
				if (false == bParse)
				{
					// Collection works accept 0 to 4; a non-numeric or out-of-range value keeps
					// TimeStamp unchanged.
					m_weMenu.m_lParamError[iErrorIndex].m_bRange = true;
					return;
				}

				//自動タイムスタンプがとりうる数値ならWorkDataクラスに格納
				if (AUTO_TIME_STAMP_MIN <= iDataInt && AUTO_TIME_STAMP_MAX >= iDataInt)
				{
					((WorkData)alWorkData[iWorkIndex]).TimeStamp = iDataInt;
					return;
				}

				//自動タイムスタンプがとりえる数値でないならエラーを表示
				m_weMenu.m_lParamError[iErrorIndex].m_bRange = true;
			}
			else
			{
				//パース不要のため0
				((WorkData)alWorkData[iWorkIndex]).TimeStamp = 0;
				// This branch applies only if called for a check work; SetWorkMenu calls this
				// method for collection works only.
				return;
			}
		}

		/// <summary>
		/// WorkDataクラスにファイル名をセット
		/// </summary>
		/// <param name="strMenuParam">作業メニューの項目</param>
		/// <param name="iWorkIndex">作業メニュー(作業リスト)の配列の要素番号</param>
		/// <param name="iErrorIndex">エラー情報クラスの配列の要素番号</param>
		private void SetFileName(string strMenuParam, int iWorkIndex, int iErrorIndex)
		{
			//コレクション以外はスキップ
			if (COLLECT_WORK != ((WorkData)alWorkData[iWorkIndex]).WorkType)
			{
				((WorkData)alWorkData[iWorkIndex]).WorkFileName = "";
				// Check works never keep a file name, whatever the menu line holds.
				return;
			}

			//コレクションの場合ファイル名のチェック後、WorkDataクラスに格納しエラー表示
			switch (CheckString.CheckFileName(strMenuParam, alWorkData))
			{
				// alWorkData is handed to CheckFileName together with the name; on any listed
				// error code the stored name is cleared and the file flag set.
				case ERROR_SUCCESS:
					((WorkData)alWorkData[iWorkIndex]).WorkFileName = strMenuParam;
					return;

				case ERROR_NO_NAME:
				case ERROR_PERIOD_START:
				case ERROR_PL_PERIOD:
				case ERROR_EXTENSION:
				case ERROR_SUPPRESSION:
				case ERROR_OVER_CHAR_NUM:
				case ERROR_SAME_NAME:
					((WorkData)alWorkData[iWorkIndex]).WorkFileName = "";
					m_weMenu.m_lParamError[iErrorIndex].m_bFile = true;
					return;

				// An unlisted code returns without storing the name or setting a flag.
				default:
					return;
			}
		}

		/// <summary>
		/// WorkDataクラスにコレクション・明細データをセット
		/// </summary>
		/// <param name="iWorkIndex">作業リストの配列の要素番号</param>
		/// <param name="iItemListLine">作業メニューの配列の要素番号</param>
		private void SetItemList(int iWorkIndex, int iItemListLine)
		{
			//コレクション・明細のデータ処理部分/////////////////////////////////////////////////
			int iHeaderItemIndex = 0;					//ヘッダー項目読み込み用
			int iDataItemIndex = 0;						//データ項目読み込み用
			// Advances for every quoted line, including rejected ones, so each line gets its own
			// ParamError in line order.
			int iParamErrorIndex = 0;					//エラーが起きた作業の配列取得用
			// The tag's 1-based line number equals the 0-based index of the line after it, so
			// reading starts just below the tag.
			int iReadLine = m_lweItem[iItemListLine].m_iTagLine;		//読み込みを開始する行
			bool bLoopBreakFlag = false;				//作業リストのループを抜くかのフラグ
			// Becomes true once a D line has been stored; CheckDataItemNum uses it to flag a work
			// without data items.
			bool bDataItemFlag = false;					//コレクション・明細の参照を確認するフィールド

			//各作業のコレクション・明細のタグが無いならば
			if (0 == m_lweItem[iItemListLine].m_iTagLine)
			{
				//チェックの場合はマスタ項目を追加し、バーコード入力のみにする
				if (COLLECT_WORK != ((WorkData)alWorkData[iWorkIndex]).WorkType)
				{
					((WorkData)alWorkData[iWorkIndex]).AddData(Properties.Resources.NAME_MASTER_DATA);
					((ItemData)((WorkData)alWorkData[iWorkIndex]).alData[0]).InputWay = INPUT_BAR;
				}
				// A missing section was already flagged in GetTagLine; a check work still gets one
				// master item fixed to bar-code input, while a collection work gets no items here.
				return;
			}

			//タグの次の行がファイルに無いならば
			if (iReadLine >= m_strFile.Length)
			{
				// The tag is the last line of the file, so the section is empty and is handled
				// like one without D lines.
				CheckDataItemNum(bDataItemFlag, iWorkIndex, iItemListLine);
				return;
			}

			//ループを抜ける指示が出ていないならば
			while(false == bLoopBreakFlag)
			{
				//コレクション・明細データの行の発見
				if(m_strFile[iReadLine].StartsWith("\""))
				{
					//コレクション・明細行のエラー情報格納用要素を増築、設定行をセット
					m_lweItem[iItemListLine].m_lParamError.Add(new ParamError());
					// Recorded so MakeListError can quote this line by number.
					m_lweItem[iItemListLine].m_lParamError[iParamErrorIndex].m_iSetLine = iReadLine + 1;

					//コレクション・明細の項目を取得
					List<string> lspWorkData = ClipItem(m_strFile[iReadLine]);
					//ヘッダー情報格納クラスへの格納
					if ("H" == lspWorkData[0].ToUpper())
					{
						//コレクションの場合
						if (COLLECT_WORK == ((WorkData)alWorkData[iWorkIndex]).WorkType)
						{
							//ヘッダー情報格納用クラスに項目があるかチェックし、可能なら格納
							if (MAX_HEADER_NUM > ((WorkData)alWorkData[iWorkIndex]).alHeader.Count)
							{
								((WorkData)alWorkData[iWorkIndex]).alHeader.Add(new ItemData(""));
								// iHeaderItemIndex rises with each added header, so it points at
								// the entry just added as long as alHeader was empty when reading
								// began.
								SetItemData(lspWorkData, (ItemData)((WorkData)alWorkData[iWorkIndex]).alHeader[iHeaderItemIndex], m_lweItem[iItemListLine].m_lParamError[iParamErrorIndex]);
								iHeaderItemIndex ++;
							}
							else
							{
								//ヘッダー項目数超過エラーを表示
								m_lweItem[iItemListLine].m_bOverHeaderItemNum = true;
							}
						}
						else
						{
							// チェックの場合はヘッダー項目数超過エラーを表示
							m_lweItem[iItemListLine].m_bOverHeaderItemNum = true;
						}
					}
					//データ項目情報格納クラスへの格納
					else if ("D" == lspWorkData[0].ToUpper())
					{
						//チェックの場合、データ項目(マスタ)は1件まで
						if (COLLECT_WORK != ((WorkData)alWorkData[iWorkIndex]).WorkType 
							&& 1 <= ((WorkData)alWorkData[iWorkIndex]).alData.Count)
						{
							// A second D line in a check work flags the overflow and ends reading
							// the section at once, so any later lines in it are neither parsed nor
							// checked.
							m_lweItem[iItemListLine].m_bOverDataItemNum = true;
							return;
						}

						//データ項目情報格納用クラスに項目が入り、かつ要素が取得できるならデータを格納
						if (MAX_DATA_NUM > ((WorkData)alWorkData[iWorkIndex]).alData.Count)
						{
							((WorkData)alWorkData[iWorkIndex]).alData.Add(new ItemData(""));
							// iDataItemIndex tracks the item just added in the same way as the
							// header index above.
							SetItemData(lspWorkData, (ItemData)((WorkData)alWorkData[iWorkIndex]).alData[iDataItemIndex], m_lweItem[iItemListLine].m_lParamError[iParamErrorIndex]);
							// After the fields are read, a check work's input way is forced to bar
							// code; a key or mixed value is replaced and reported as a range
							// error.
							bDataItemFlag = true;

							//チェック機能の場合入力方法を強制的に固定する
							if(COLLECT_WORK != ((WorkData)alWorkData[iWorkIndex]).WorkType && INPUT_BAR != ((ItemData)((WorkData)alWorkData[iWorkIndex]).alData[iDataItemIndex]).InputWay)
							{
								//範囲エラーを表示し、バーコード入力のみに設定
								m_lweItem[iItemListLine].m_lParamError[iParamErrorIndex].m_bRange = true;
								((ItemData)((WorkData)alWorkData[iWorkIndex]).alData[iDataItemIndex]).InputWay = INPUT_BAR;
							}
							iDataItemIndex ++;
						}
						else
						{
							//データ項目数超過エラーを表示
							m_lweItem[iItemListLine].m_bOverDataItemNum = true;
						}
					}
					else
					{
						//HもしくはDを記憶できていないならエラーを表示
						m_lweItem[iItemListLine].m_lParamError[iParamErrorIndex].m_bKind = true;
					}

					// Moves to the next ParamError for the next quoted line.
					iParamErrorIndex ++;
				}
				else if (m_strFile[iReadLine].StartsWith("["))
				{
					//次のタグに到達したら探索を打ち切りそのことを記憶
					CheckDataItemNum(bDataItemFlag, iWorkIndex, iItemListLine);
					// A line starting with [ ends the section; other unquoted lines, such as blank
					// ones, are passed over.
					bLoopBreakFlag = true;
				}
				//作業リスト探索用インデックスをインクリメント後、ファイルこれ以上ないなら
				iReadLine ++;
				// Checked after each line so iReadLine never indexes past the array.
				if (iReadLine >= m_strFile.Length)
				{
					//作業リストの探索を打ち切りそのことを記憶
					CheckDataItemNum(bDataItemFlag, iWorkIndex, iItemListLine);
					bLoopBreakFlag = true;
					continue;
				}
			}//while文終わり///////////////////////////////////////////////////////
		}

		/// <summary>
		/// コレクション・明細の必要最低限の情報の記憶を確認
		/// 無ければWorkError型に保持
		/// </summary>
		/// <param name="bDataItem">データ項目が正しく記憶できたか</param>
		/// <param name="iWorkIndex">作業リストの配列の要素番号</param>
		/// <param name="iItemListLine">エラー情報格納クラス(作業メニュー)の配列の要素番号</param>
		private void CheckDataItemNum(bool bDataItem, int iWorkIndex, int iItemListLine)
		{
			//データ項目取得されていなかったら
			if (false == bDataItem )
			{
				// Only sets the flag when no D line was stored; a check work then gets a master
				// item so it still has one data item.
				m_lweItem[iItemListLine].m_bNonData = true;

				//チェックの場合はマスタ項目を追加
				if(COLLECT_WORK != ((WorkData)alWorkData[iWorkIndex]).WorkType)
				{
					//バーコード入力のみにする
					((WorkData)alWorkData[iWorkIndex]).AddData(Properties.Resources.NAME_MASTER_DATA);
					((ItemData)((WorkData)alWorkData[iWorkIndex]).alData[0]).InputWay = INPUT_BAR;
				}
			}
		}

		/// <summary>
		/// ヘッダー・データ情報格納クラスに各項目を格納
		/// </summary>
		/// <param name="lItem">記憶した文字列群</param>
		/// <param name="idData">格納先の参照</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void SetItemData(List<string> lItem, ItemData idData, ParamError peError)
		{
			//1～の要素から各バリューへの格納
			for (int i = 1; i < lItem.Count; i++)
			{
				// Fields map by position: 1 name, 2 input way, 3 min digits, 4 max digits, 5
				// overlap, 6 barcode; index 0 is the H/D marker and is skipped.
				switch (i)
				{
					case 1:
						//項目名
						SetItemName(lItem[i], idData, peError);
						break;
	
					case 2:
						//入力方法
						SetInputWay(lItem[i], idData, peError);
						break;
	
					case 3:
						//入力最少桁数
						SetMinDigit(lItem[i], idData, peError);
						break;
	
					// Max digits is compared with the MinDigit stored just before, so field 3 must
					// be handled before field 4.
					case 4:
						//入力最大桁数
						SetMaxDigit(lItem[i], idData, peError);
						break;
	
					case 5:
						//重複入力確認
						SetOverlap(lItem[i], idData, peError);
						break;
	
					case 6:
						// Relies on field 2 having set InputWay earlier in this loop; a key-only
						// item ignores its barcode fields, and if field 2 was invalid InputWay
						// keeps its previous value.
						if (INPUT_KEY != idData.InputWay)
						{
							//バーコード
							SetBarcode(lItem, idData, peError);
						}
						break;
				}
			}

			//入力方法による必要項目数のチェック
			if (INPUT_KEY == idData.InputWay)
			{
				// Key-only items need fields 0 to 5 (six fields); the others also need field 6, so
				// a bar-code item with six fields is flagged as short.
				if (ITEM_LIST_BAR_INDEX > lItem.Count)
				{
					peError.m_bCount = true;
				}
			}
			else
			{
				if (ITEM_LIST_BAR_INDEX + 1 > lItem.Count)
				{
					peError.m_bCount = true;
				}
			}
		}

		/// <summary>
		/// ヘッダー・データ情報格納クラスに項目名をセット
		/// </summary>
		/// <param name="strName">項目名</param>
		/// <param name="idData">格納先の参照</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void SetItemName(string strName, ItemData idData, ParamError peError)
		{
			//項目名の文字数チェック
			bool bPara = ParseString(ref strName, LIMIT_ITEM_NAME);
			//文字数が超過されていたらエラーを表示
			if (false == bPara)
			{
				//項目名超過のことをクラスに記憶しておく
				peError.m_bName = true;
			}

			//文字データを格納クラスへ格納
			idData.Name = strName;
		}

		/// <summary>
		/// ヘッダー・データ情報格納クラスに入力方法をセット
		/// </summary>
		/// <param name="strParam">テキスト記憶用string</param>
		/// <param name="idData">格納先の参照</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void SetInputWay(string strParam, ItemData idData, ParamError peError)
		{
			//文字を数値化
			int iData = 0;
			// Only 3, 4 or 7 are valid; on failure InputWay keeps its previous value, which still
			// decides whether field 6 is read.
			bool bParam = ParseValue(strParam, ref iData);
			//数値化できていないならエラーを表示
			if (false == bParam)
			{
				peError.m_bRange = true;
				return;
			}

			//入力方法がとりうるデータ量ならデータ登録
			if (INPUT_BAR == iData || INPUT_KEY == iData || INPUT_BOTH == iData)
			{
				idData.InputWay = iData;
				return;
			}
			//入力方法がとりうるデータ量でないならエラーを表示
			else
			{
				peError.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// ヘッダー・データ情報格納クラスに入力最少桁数をセット
		/// </summary>
		/// <param name="strParam">テキスト記憶用string</param>
		/// <param name="idData">格納先の参照</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void SetMinDigit(string strParam, ItemData idData, ParamError peError)
		{
			//文字を数値化
			int iData = 0;
			bool bParam = ParseValue(strParam, ref iData);

			//数値化できていないならエラーを表示
			if(false == bParam)
			{
				peError.m_bRange = true;
				return;
			}

			//数値が取りうるデータ量ならデータ登録
			if (MIN_DIGIT <= iData && MAX_DIGIT >= iData)
			{
				idData.MinDigit = iData;
				return;
			}
			//数値が取りうるデータ量でないならエラーを表示
			else
			{
				peError.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// ヘッダー・データ情報格納クラスに入力最大桁数をセット
		/// </summary>
		/// <param name="strParam">テキスト記憶用string</param>
		/// <param name="idData">格納先の参照</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void SetMaxDigit(string strParam, ItemData idData, ParamError peError)
		{
			//文字を数値化
			int iData = 0;
			bool bParam = ParseValue(strParam, ref iData);

			//数値化できていないならエラーを表示
			if (false == bParam)
			{
				peError.m_bRange = true;
				return;
			}

			//数値が取りうるデータ量ならデータ登録
			if (idData.MinDigit <= iData && MAX_DIGIT >= iData)
			{
				// E.g. min 5 followed by max 3 fails the check and MaxDigit keeps its previous
				// value.
				idData.MaxDigit = iData;
				return;
			}
			//数値が取りうるデータ量でないならエラーを表示
			else
			{
				peError.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// ヘッダー・データ情報格納クラスに重複入力確認をセット
		/// </summary>
		/// <param name="strParam">テキスト記憶用string</param>
		/// <param name="idData">格納先の参照</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void SetOverlap(string strParam, ItemData idData, ParamError peError)
		{
			//文字を数値化
			int iData = 0;
			bool bParam = ParseValue(strParam, ref iData);

			//数値化できていないならエラーを表示
			if (false == bParam)
			{
				peError.m_bRange = true;
				return;
			}

			//数値が取りうるデータ量ならデータ登録
			if (OVERLAP_MIN <= iData && OVERLAP_MAX >= iData)
			{
				idData.Overlap = iData;
				return;
			}
			//数値が取りうるデータ量でないならエラーを表示
			else
			{
				peError.m_bRange = true;
				return;
			}
		}

		/// <summary>
		/// ヘッダー・データ情報格納クラスにバーコード記号体系をセット
		/// </summary>
		/// <param name="lBar">読み込んだバーコード記憶用List</param>
		/// <param name="idData">格納先の参照</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void SetBarcode(List<string> lBar, ItemData idData, ParamError peError)
		{
			//バーコード記憶用クラスのインスタンス化
			BarcodeSet bsBar = new BarcodeSet();

			//バーコード記号体系の項目が1つなら
			if (ITEM_LIST_BAR_INDEX + 1 == lBar.Count)
			{
				//バーコードの項目が空ならデフォルト値をセット
				if (0 >= lBar[ITEM_LIST_BAR_INDEX].Length)
				{
					// An empty single entry (two quotes with nothing between) falls back to all
					// symbologies with default options and sets the barcode error.
					SetDefaultBar(bsBar, peError);
				}
				else
				{
					//解析開始
					switch (lBar[ITEM_LIST_BAR_INDEX].Substring(0, 1).ToUpper())
					{
						// The upper-cased first letter picks the parser, which then checks the
						// whole entry; e.g. "I:C" goes to ParseItf and means ITF without a check
						// digit.
						case "A":
							ParsePos(lBar[ITEM_LIST_BAR_INDEX], bsBar, peError);
							break;

						case "I":
							ParseItf(lBar[ITEM_LIST_BAR_INDEX], bsBar, peError);
							break;

						case "H":
							ParseStf(lBar[ITEM_LIST_BAR_INDEX], bsBar, peError);
							break;

						case "N":
							ParseCodabar(lBar[ITEM_LIST_BAR_INDEX], bsBar, peError);
							break;

						case "M":
							ParseCode39(lBar[ITEM_LIST_BAR_INDEX], bsBar, peError);
							break;

						case "L":
							ParseCode93(lBar[ITEM_LIST_BAR_INDEX], bsBar, peError);
							break;

						case "K":
							ParseCode128(lBar[ITEM_LIST_BAR_INDEX], bsBar, peError);
							break;

						case "R":
							ParseRss(lBar[ITEM_LIST_BAR_INDEX], bsBar, peError);
							break;

						// An unknown first letter falls back to defaults and sets the barcode
						// error.
						default:
							SetDefaultBar(bsBar, peError);
							break;
					}
				}
			}
			//全記号体系の項目が指定されているなら
			else if (ITEM_LIST_BAR_INDEX + BAR_ALL == lBar.Count)
			{
				// Each of the eight entries is parsed into its own BarcodeSet; bsBar only receives
				// the combined result below.
				BarcodeSet[] bsBarAll = new BarcodeSet[BAR_ALL];
				for (int i = 0; i < BAR_ALL; i ++)
				{
					//バーコード記憶用クラスのインスタンス化
					bsBarAll[i] = new BarcodeSet();
				}

				//各バーコード記号体系の値チェック
				bool bBarAll = false;
				//バーコード記憶項目数分ループ
				for (int i = ITEM_LIST_BAR_INDEX; i < ITEM_LIST_BAR_INDEX + BAR_ALL; i ++)
				{
					//登録値チェック
					if (0 >= lBar[i].Length)
					{
						// An empty entry resets bsBar to defaults and stops the loop;
						// SetDefaultBar also sets m_bBarcode, which skips the combination step.
						SetDefaultBar(bsBar, peError);
						break;
					}
					switch (lBar[i].Substring(0, 1).ToUpper())
					{
						case "A":
							ParsePos(lBar[i], bsBarAll[i - ITEM_LIST_BAR_INDEX], peError);
							break;

						case "I":
							ParseItf(lBar[i], bsBarAll[i - ITEM_LIST_BAR_INDEX], peError);
							break;

						case "H":
							ParseStf(lBar[i], bsBarAll[i - ITEM_LIST_BAR_INDEX], peError);
							break;

						case "N":
							ParseCodabar(lBar[i], bsBarAll[i - ITEM_LIST_BAR_INDEX], peError);
							break;

						case "M":
							ParseCode39(lBar[i], bsBarAll[i - ITEM_LIST_BAR_INDEX], peError);
							break;

						case "L":
							ParseCode93(lBar[i], bsBarAll[i - ITEM_LIST_BAR_INDEX], peError);
							break;

						case "K":
							ParseCode128(lBar[i], bsBarAll[i - ITEM_LIST_BAR_INDEX], peError);
							break;

						case "R":
							ParseRss(lBar[i], bsBarAll[i - ITEM_LIST_BAR_INDEX], peError);
							break;

						default:
							// An unknown letter resets bsBar and sets bBarAll, but the loop still
							// parses the later entries into bsBarAll.
							SetDefaultBar(bsBar, peError);
							bBarAll = true;
							break;
					}
				}

				//バーコードの共通部分のチェック
				if (false == bBarAll && false == peError.m_bBarcode)
				{
					//チェックする際のポイント用変数
					int iBarType	= 0;	//バーコード記号体系の足し算
					// m_bBarcode is tested as well because any parser failure in the loop sets it
					// through SetDefaultBar.
					int iBarProduct	= 1;	//バーコード記号体系+1の掛け算
					int iBarCheck	= 0;	//チェックデジットの足し算
					int iAddOn		= 0;	//POS補助コードの足し算
					int iStartChar	= 0;	//スタート文字の足し算
					int iStopChar	= 0;	//エンド文字の足し算

					//変数に格納する
					for (int i = 0; i < BAR_ALL; i ++)
					{
						// Fields a parser does not fill stay at -1, so each sum carries a fixed -1
						// per untouched set: only POS fills iAddOn, only Codabar fills the start
						// and stop characters, and only ITF, STF, Codabar and Code39 fill the
						// check digit.
						iBarType	+= bsBarAll[i].iBarType;
						iBarProduct	*= bsBarAll[i].iBarType + 1;
						iBarCheck	+= bsBarAll[i].iCheckDigit;
						iAddOn		+= bsBarAll[i].iAddOn;
						iStartChar	+= bsBarAll[i].iStartChar;
						// Adding 7 to a sum cancels the seven -1 values and leaves the one set
						// value: POS "A:S" makes iAddOn -7, so iAddOn + 7 is 0 and the add-on is
						// off, while plain "A" gives -6 and turns it on.
						iStopChar	+= bsBarAll[i].iStopChar;
					}
					
					//POS補助コードのチェック
					if(0 == (iAddOn + 7))
					{
						//POS補助コード無し
						bsBar.iAddOn = 0;
					}
					else
					{
						//POS補助コード有り
						bsBar.iAddOn = 1;
					}

					//スタート・エンド文字のチェック
					switch(iStartChar + 7)
					{
						// iStartChar + 7 is Codabar's start value 0 to 4, copied as is; e.g.
						// "N:B?" gives 2.
						case 0:
							bsBar.iStartChar = 0;
							break;

						case 1:
							bsBar.iStartChar = 1;
							break;

						case 2:
							bsBar.iStartChar = 2;
							break;

						case 3:
							bsBar.iStartChar = 3;
							break;

						case 4:
							bsBar.iStartChar = 4;
							break;
					}

					switch(iStopChar + 7)
					{
						// Same mapping for the stop character; "N:B?" gives 0 here.
						case 0:
							bsBar.iStopChar = 0;
							break;

						case 1:
							bsBar.iStopChar = 1;
							break;

						case 2:
							bsBar.iStopChar = 2;
							break;

						case 3:
							bsBar.iStopChar = 3;
							break;

						case 4:
							bsBar.iStopChar = 4;
							break;
					}

					//全記号体系が1つずつ指定されていないなら(0～7の和は28、1～8の積は40320)
					if(28 != iBarType || 40320 != iBarProduct)
					{
						// Any repeated or missing symbology resets all five values to defaults and
						// sets the barcode error; e.g. two ITF entries and no STF make the type
						// sum 27.
						SetDefaultBar(bsBar, peError);
					}
					else
					{
						// The combined result is stored as BAR_ALL, keeping the add-on, start and
						// stop values worked out above.
						bsBar.iBarType = BAR_ALL;

						//チェックデジットの有無が全て有り(合計0)でも全て無し(合計-4)でもないならエラー
						if(0 != iBarCheck && NON_SET * 4 != iBarCheck)
						{
							//複数のバーコード記号体系にわたってチェックデジットの有無が混在
							peError.m_bBarcode = true;
							// The baseline is -4 because POS, Code93, Code128 and RSS leave
							// iCheckDigit at -1; the other four add 1 with a check digit and 0
							// without, so ITF with and the other three without gives -3 and is
							// rejected here.
							SetDefaultBar(bsBar, peError);
						}
						else if(0 == iBarCheck)
						{
							//全ての記号体系のチェックデジットが有りと確認できた場合
							bsBar.iCheckDigit = CHECK_DIGIT_DEF;
						}
						else
						{
							//全ての記号体系のチェックデジットが無しと確認できた場合
							bsBar.iCheckDigit = 0;
						}
					}
				}
			}
			//バーコードの項目数が正しくないならデフォルト値をセット
			else
			{
				// Any count other than 7 or 14 fields, e.g. two barcode entries giving 8 fields,
				// is treated as invalid.
				SetDefaultBar(bsBar, peError);
			}

			//省略されている場合のBarcodeSetのデフォルト値の格納
			if(NON_SET == bsBar.iBarType)
			{
				// Leftover -1 values are filled here: a single "I" ends as ITF with check digit 1,
				// add-on 1, and start and stop 0.
				bsBar.iBarType = BAR_ALL;
			}
			if(NON_SET == bsBar.iAddOn)
			{
				bsBar.iAddOn = ADD_ON_DEF;
			}
			if(NON_SET == bsBar.iCheckDigit)
			{
				bsBar.iCheckDigit = CHECK_DIGIT_DEF;
			}
			if(NON_SET == bsBar.iStartChar)
			{
				bsBar.iStartChar = START_CHAR_DEF;
			}
			if(NON_SET == bsBar.iStopChar)
			{
				bsBar.iStopChar = STOP_CHAR_DEF;
			}

			//BarcodeSetで記憶した各記号体系をWorkDataクラスに格納
			idData.Barcode = bsBar.iBarType;
			// Every path through the method reaches this point, so the item always receives all
			// five values together.
			idData.AddOn = bsBar.iAddOn;
			idData.CheckDigit = bsBar.iCheckDigit;
			idData.StartChar = bsBar.iStartChar;
			idData.StopChar = bsBar.iStopChar;
		}

		/// <summary>
		/// バーコード記号体系取得用メソッド、POS
		/// </summary>
		/// <param name="strBarParam">バーコード記憶用string</param>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void ParsePos(string strBarParam, BarcodeSet bsBar, ParamError peError)
		{
			//記号体系の格納
			bsBar.iBarType = BAR_POS;

			//POS記号に付加される事項の取得
			if("A" == strBarParam.ToUpper())
			{
				//POS補助コードが有りと判定
				bsBar.iAddOn = 1;
			}
			else if("A:S" == strBarParam.ToUpper())
			{
				//POS補助コードが無しと判定
				bsBar.iAddOn = 0;
			}
			else
			{
				//記号体系を確認できていないならデフォルト値をセットしてreturn
				SetDefaultBar(bsBar, peError);
			}
		}

		/// <summary>
		/// バーコード記号体系取得用メソッド、ITF
		/// </summary>
		/// <param name="strBarParam">バーコード記憶用string</param>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void ParseItf(string strBarParam, BarcodeSet bsBar, ParamError peError)
		{
			//記号体系の格納
			bsBar.iBarType = BAR_ITF;

			//ITF記号に付加される事項の取得
			if ("I" == strBarParam.ToUpper())
			{
				//チェックデジットの有りに判定
				bsBar.iCheckDigit = 1;
				return;
			}
			else if ("I:C" == strBarParam.ToUpper())
			{
				//チェックデジットの無しに判定
				bsBar.iCheckDigit = 0;
				return;
			}
			else
			{
				//記号体系を確認できていないならデフォルト値をセットしてreturn
				SetDefaultBar(bsBar, peError);
				// Anything else, such as "I:X", replaces the type set above with the defaults and
				// flags the barcode error.
				return;
			}
		}

		/// <summary>
		/// バーコード記号体系取得用メソッド、STF
		/// </summary>
		/// <param name="strBarParam">バーコード記憶用string</param>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void ParseStf(string strBarParam, BarcodeSet bsBar, ParamError peError)
		{
			//記号体系の格納
			bsBar.iBarType = BAR_STF;

			//STF記号に付加される事項の取得
			if ("H" == strBarParam.ToUpper())
			{
				//チェックデジットの有りに判定
				bsBar.iCheckDigit = 1;
				return;
			}
			else if ("H:C" == strBarParam.ToUpper())
			{
				//チェックデジットの無しに判定
				bsBar.iCheckDigit = 0;
				return;
			}
			else
			{
				//記号体系を確認できていないならデフォルト値をセットしてreturn
				SetDefaultBar(bsBar, peError);
				// Accepts only "H" and "H:C" in any letter case; other text is handled as in
				// ParseItf.
				return;
			}
		}

		/// <summary>
		/// バーコード記号体系取得用メソッド、コードバー
		/// </summary>
		/// <param name="strBarParam">バーコード記憶用string</param>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void ParseCodabar(string strBarParam, BarcodeSet bsBar, ParamError peError)
		{
			//記号体系の格納
			bsBar.iBarType = BAR_CODABAR;

			//コードバー記号に付加される事項の取得
			//先頭がN:なら
			if (0 == strBarParam.ToUpper().IndexOf("N:"))
			{
				//文字数をチェック
				if (4 == strBarParam.Length || 5 == strBarParam.Length)
				{
					//5文字なら末尾のCでチェックデジット無しと判定
					if (5 == strBarParam.Length)
					{
						// A five-character entry must end in C, meaning no check digit; e.g.
						// "N:ABC" gives start A (1), stop B (2) and check digit 0.
						if (strBarParam.ToUpper().EndsWith("C"))
						{
							bsBar.iCheckDigit = 0;
							//<C>の値取得用に文字列を短くする
							strBarParam = strBarParam.Substring(0, 4);
						}
						else
						{
							//末尾がC以外ならデフォルト値をセットしてreturn
							SetDefaultBar(bsBar, peError);
							return;
						}
					}
					else
					{
						//4文字ならチェックデジット有りと判定
						bsBar.iCheckDigit = 1;
					}

					//スタート文字の記号を取得
					switch (strBarParam.ToUpper().Substring(2, 1))
					{
						// Position 2 holds the start character: ? for none, A to D for 1 to 4;
						// e.g. "N:?D" gives start 0, stop 4 and a check digit.
						case "?":
							//スタート文字の有無は無しに判定
							bsBar.iStartChar = 0;
							break;

						case "A":
							//スタート文字の種類はA
							bsBar.iStartChar = 1;
							break;

						case "B":
							//スタート文字の種類はB
							bsBar.iStartChar = 2;
							break;

						case "C":
							//スタート文字の種類はC
							bsBar.iStartChar = 3;
							break;

						case "D":
							//スタート文字の種類はD
							bsBar.iStartChar = 4;
							break;

						default:
							//記号を確認できていないならデフォルト値をセットしてreturn
							SetDefaultBar(bsBar, peError);
							return;
					}

					//エンド文字の記号を取得
					switch (strBarParam.ToUpper().Substring(3, 1))
					{
						case "?":
							//エンド文字の有無は無しに判定
							bsBar.iStopChar = 0;
							break;

						case "A":
							//エンド文字の種類はA
							bsBar.iStopChar = 1;
							break;

						case "B":
							//エンド文字の種類はB
							bsBar.iStopChar = 2;
							break;

						case "C":
							//エンド文字の種類はC
							bsBar.iStopChar = 3;
							break;

						case "D":
							//エンド文字の種類はD
							bsBar.iStopChar = 4;
							break;

						default:
							//記号を確認できていないならデフォルト値をセットしてreturn
							SetDefaultBar(bsBar, peError);
							// This path breaks instead of returning, but the method ends right
							// after, so the result is the same.
							break;
					}
				}
				else
				{
					//記号体系を確認できていないならデフォルト値をセットしてreturn
					SetDefaultBar(bsBar, peError);
					// Lengths other than 4 or 5, such as "N:A", are rejected.
					return;
				}
			}
			else
			{
				//記号体系を確認できていないならデフォルト値をセットしてreturn
				SetDefaultBar(bsBar, peError);
				// The N: prefix is compared after upper-casing, so "n:ab" is also accepted.
				return;
			}
		}

		/// <summary>
		/// バーコード記号体系取得用メソッド、コード39
		/// </summary>
		/// <param name="strBarParam">バーコード記憶用string</param>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void ParseCode39(string strBarParam, BarcodeSet bsBar, ParamError peError)
		{
			//記号体系の格納
			bsBar.iBarType = BAR_CODE39;

			//コード39記号に付加される事項の取得
			if ("M" == strBarParam.ToUpper())
			{
				//チェックデジットの有りに判定
				bsBar.iCheckDigit = 1;
				return;
			}
			else if ("M:C" == strBarParam.ToUpper())
			{
				//チェックデジットの無しに判定
				bsBar.iCheckDigit = 0;
				return;
			}
			else
			{
				//記号体系を確認できていないならデフォルト値をセットしてreturn
				SetDefaultBar(bsBar, peError);
				// Accepts only "M" and "M:C" in any letter case; Code93, Code128 and RSS below
				// accept only their bare letter.
				return;
			}
		}

		/// <summary>
		/// バーコード記号体系取得用メソッド、コード93
		/// </summary>
		/// <param name="strBarParam">バーコード記憶用string</param>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void ParseCode93(string strBarParam, BarcodeSet bsBar, ParamError peError)
		{
			//記号体系の格納
			bsBar.iBarType = BAR_CODE93;

			//コード93記号の確認
			if ("L" != strBarParam.ToUpper())
			{
				//記号体系を確認できていないならデフォルト値をセット
				SetDefaultBar(bsBar, peError);
			}
		}

		/// <summary>
		/// バーコード記号体系取得用メソッド、コード128
		/// </summary>
		/// <param name="strBarParam">バーコード記憶用string</param>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void ParseCode128(string strBarParam, BarcodeSet bsBar, ParamError peError)
		{
			//記号体系の格納
			bsBar.iBarType = BAR_CODE128;

			//コード128記号の確認
			if ("K" != strBarParam.ToUpper())
			{
				//記号体系を確認できていないならデフォルト値をセット
				SetDefaultBar(bsBar, peError);
			}
		}

		/// <summary>
		/// バーコード記号体系取得用メソッド、RSS
		/// </summary>
		/// <param name="strBarParam">バーコード記憶用string</param>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void ParseRss(string strBarParam, BarcodeSet bsBar, ParamError peError)
		{
			//記号体系の格納
			bsBar.iBarType = BAR_RSS;

			//RSS記号の確認
			if ("R" != strBarParam.ToUpper())
			{
				//記号体系を確認できていないならデフォルト値をセット
				SetDefaultBar(bsBar, peError);
			}
		}

		/// <summary>
		/// バーコード記号体系にデフォルト値をセット
		/// </summary>
		/// <param name="bsBar">記号体系の格納先</param>
		/// <param name="peError">エラー情報クラスの参照</param>
		private void SetDefaultBar(BarcodeSet bsBar, ParamError peError)
		{
			// Overwrites all five fields, including a type a parser stored before failing, and
			// always sets the line's barcode error.
			bsBar.iBarType	= BARCODE_DEF;
			bsBar.iAddOn	= ADD_ON_DEF;
			bsBar.iCheckDigit = CHECK_DIGIT_DEF;
			bsBar.iStartChar	= START_CHAR_DEF;
			bsBar.iStopChar	= STOP_CHAR_DEF;

			peError.m_bBarcode = true;
		}

		/// <summary>
		/// ダブルクォーテーションで囲まれた項目のリストを作成
		/// </summary>
		/// <param name="strParam">ファイルの1行</param>
		/// <returns="alSetting">ダブルコーテーションを除去した項目のリスト</returns>
		private List<string> ClipItem(string strParam)
		{
			// Splitting on quotes puts field text at odd positions: "1","Name",,"x" splits into
			// empty, 1, comma, Name, two commas, x, empty, and yields the fields 1, Name and x.
			List<string> alSetting = new List<string>();
			string[] strSetting;

			//ダブルクォーテーションを基準に分割
			strSetting = strParam.Split('"');

			//分割した区間を格納
			for (int i = 0; strSetting.Length > i; i++)
			{
				//奇数番だけ抜き出し
				if (1 == (i % 2))
				{
					// Even segments, such as the separators between quoted fields, are dropped, so
					// the separator character does not matter.
					alSetting.Add(strSetting[i]);
				}
			}

			// A line that starts with a quote always yields at least one field, since Split then
			// returns at least two parts, so callers may read element 0.
			return alSetting;
		}

		/// <summary>
		/// 文字列を数値に変換
		/// </summary>
		/// <param name="strValue">変換する文字列</param>
		/// <param name="iValue">変換した値</param>
		/// <returns="bValue">変換できたかどうか</returns>
		private bool ParseValue(string strValue, ref int iValue)
		{
			//文字列に空白・ピリオドが無いことを確認
			if (-1 != strValue.IndexOf(" ") || -1 != strValue.IndexOf("."))
			{
				// Spaces and periods are rejected before parsing, so "1.0" or " 3" fails. After
				// that check, a leading minus still parses, which the -1 system-setting values
				// need; empty text or a number too large for int makes int.Parse throw, and the
				// catch turns that into false.
				return false;
			}

			//文字列を数値化
			try
			{
				//可能ならば
				iValue = int.Parse(strValue);
			}
			catch
			{
				//数値化できていないなら
				return false;
			}

			//文字列の数値化判定には成功した場合
			return true;
		}

		/// <summary>
		/// 文字列を指定バイト数以内に切り詰める
		/// </summary>
		/// <param name="strParam">文字列</param>
		/// <param name="iLimit">最大バイト数</param>
		/// <returns="bParam">切り詰めずに収まったかどうか</returns>
		private bool ParseString(ref string strParam, int iLimit)
		{
			//文字数チェック用のフラグ
			bool bParam = true;
			bool bLoopBreakFlag = false;
			string strOrg = strParam;
			int i = 0;

			while(false == bLoopBreakFlag)
			{
				// Each pass removes one more character from the end of the original; the first
				// pass keeps the whole string, so a fitting value comes back unchanged and the
				// result is true.
				strParam = strOrg.Substring(0, strOrg.Length - i);

				//文字数内に入ったらループ終了
				if(CheckString.LenByte(strParam) <= iLimit)
				{
					bLoopBreakFlag = true;
				}
				else
				{
					// Any trimming makes the result false, telling the caller the text was cut.
					bParam = false;
				}

				i ++;
			}

			return bParam;
		}

		/// <summary>
		/// 記憶したエラーチェック値からエラーを表示
		/// </summary>
		private void DispReadError()
		{
			string strError = "";

			//errormessageの作成
			strError += MakeFieldError();
			// Messages appear in a fixed order: long lines, common tag, common values, menu tag,
			// menu lines, then each work.
			strError += MakeCommonTagError();
			strError += MakeCommonError();
			strError += MakeMenuTagError();
			strError += MakeMenuError();
			//各作業のエラー
			int iItemListIndex = 0;										//作業リストの要素番号
			// m_lweItem and m_weMenu.m_lParamError grow together in GetTagLine, so i addresses
			// both. Works with a failed kind are skipped, so not even a missing [WORK_nnn] tag is
			// reported for them, and iItemListIndex keeps the same compact numbering as in
			// ReadSetting.
			for (int i = 0; i < m_lweItem.Count; i++)
			{
				if(false == m_weMenu.m_lParamError[i].m_bKind)
				{
					strError += MakeListTagError(iItemListIndex, i);
					strError += MakeListError(i);
					iItemListIndex++;
				}
			}

			//errormessageの中身が存在すれば
			if (0 != strError.Length)
			{
				//エラーの警告をフォームで表示
				WarnForm warnform = new WarnForm();
				warnform.textError.Text = strError;
				// Show is not modal, so ReadSetting returns while the warning form stays open.
				warnform.Show();
			}
		}

		/// <summary>
		/// 指定ファイルの項目数エラーの文章作成
		/// </summary>
		/// <returns="strError">エラーメッセージ</returns>
		private string MakeFieldError()
		{
			//ファイルの項目数超過エラー
			if (m_bLineFieldNum)
			{
				string strError = m_strFileName + System.Environment.NewLine
								+ "  " + Properties.Resources.ERROR_READ_RECORD_NUM + System.Environment.NewLine;

				return strError + System.Environment.NewLine;
			}

			return "";
		}

		/// <summary>
		/// 共通設定のタグ周辺のエラーの文章作成
		/// </summary>
		/// <returns="strError">エラーメッセージ</returns>
		private string MakeCommonTagError()
		{
			//ファイル名表記
			string strError = m_strFileName + System.Environment.NewLine;
			//タグ・設定値のエラー
			if (m_ceCommon.m_bNonTag)
			{
				//タグが見つからないエラー
				return strError + "  " + Properties.Resources.ERROR_READ_COMMON_TAG + System.Environment.NewLine + System.Environment.NewLine;
			}
			else if (m_ceCommon.m_bNonSetValue)
			{
				//設定値がないエラー
				return strError + "  " + Properties.Resources.ERROR_READ_COMMON_VALUE + System.Environment.NewLine + System.Environment.NewLine;
			}
			
			// A missing tag takes precedence over a missing value line, and each message block
			// ends with a blank line.
			return "";
		}

		/// <summary>
		/// 共通設定のエラーの文章作成
		/// </summary>
		/// <returns="strError">エラーメッセージ</returns>
		private string MakeCommonError()
		{
			//行の指定
			if (0 >= m_ceCommon.m_iSetLine)
			{
				// Without a value line, no range or count flag can have been set.
				return "";
			}

			//ファイル名表記
			string strError = m_strFileName + "(" + m_ceCommon.m_iSetLine.ToString() + ") > " 
							+ m_strFile[m_ceCommon.m_iSetLine - 1] + System.Environment.NewLine;

			//発生したエラー文を格納
			string strData = strError;

			//値がとりうるものをチェック
			if (m_ceCommon.m_bRange)
			{
				strError += "  " + Properties.Resources.ERROR_READ_RANGE + System.Environment.NewLine;
			}

			//項目数チェック
			if (m_ceCommon.m_bCount)
			{
				strError += "  " + Properties.Resources.ERROR_READ_ITEM_NUM + System.Environment.NewLine;
			}

			//エラーがなかったら空行を返す
			if (strError == strData)
			{
				// strData holds the header alone; if nothing was appended, no block is produced
				// for this line.
				return "";
			}

			return strError + System.Environment.NewLine;
		}

		/// <summary>
		/// 作業メニューのタグ周辺のエラーの文章作成
		/// </summary>
		/// <returns="strError">エラーメッセージ</returns>
		private string MakeMenuTagError()
		{
			//ファイル名表記
			string strError = m_strFileName + System.Environment.NewLine;
			//タグ・設定値のエラー
			if (m_weMenu.m_bNonTag)
			{
				//タグが見つからないエラー
				return strError + "  " + Properties.Resources.ERROR_READ_MENU_TAG + System.Environment.NewLine + System.Environment.NewLine;
			}
			else if (m_weMenu.m_bNonSetValue)
			{
				//設定値がないエラー
				return strError + "  " + Properties.Resources.ERROR_READ_MENU_VALUE + System.Environment.NewLine + System.Environment.NewLine;
			}
			else if (m_weMenu.m_bWorkNum)
			{
				//作業数超過エラー
				return strError + "  " + Properties.Resources.ERROR_READ_WORK_NUM + System.Environment.NewLine + System.Environment.NewLine;
			}

			return "";
		}

		/// <summary>
		/// 作業メニューのエラーの文章作成
		/// </summary>
		/// <returns="strError">エラーメッセージ</returns>
		private string MakeMenuError()
		{
			// Runs over every counted menu line, including works with a failed kind, since the
			// kind error is reported only here.
			string strError = "";		//エラーメッセージ

			//作業数のループ
			for (int i = 0; i < m_weMenu.m_lParamError.Count; i++)
			{
				//ファイル名表記
				string strData = m_strFileName + "(" + m_weMenu.m_lParamError[i].m_iSetLine.ToString() + ") > "
								+ m_strFile[m_weMenu.m_lParamError[i].m_iSetLine - 1] + System.Environment.NewLine;

				//発生したエラー文を格納
				string strCheck = strData;

				//作業の種類の取得チェック
				if (m_weMenu.m_lParamError[i].m_bKind)
				{
					strData += "  " + Properties.Resources.ERROR_READ_WORK_TYPE + System.Environment.NewLine;
				}

				//作業名のチェック
				if (m_weMenu.m_lParamError[i].m_bName)
				{
					strData += "  " + Properties.Resources.ERROR_READ_WORK_NAME + System.Environment.NewLine;
				}

				//値がとりうるものをチェック
				if (m_weMenu.m_lParamError[i].m_bRange)
				{
					strData += "  " + Properties.Resources.ERROR_READ_RANGE + System.Environment.NewLine;
				}

				//ファイル名のチェック
				if (m_weMenu.m_lParamError[i].m_bFile)
				{
					strData += "  " + Properties.Resources.ERROR_READ_WORK_FILE + System.Environment.NewLine;
				}

				//項目数チェック
				if (m_weMenu.m_lParamError[i].m_bCount)
				{
					strData += "  " + Properties.Resources.ERROR_READ_ITEM_NUM + System.Environment.NewLine;
				}

				//エラーがあったら文をくっつける
				if (strData != strCheck)
				{
					strError += strData + System.Environment.NewLine;
				}
			}

			return strError;
		}

		/// <summary>
		/// WorkError.csに記憶しているエラーからエラーメッセージを作成
		/// </summary>
		/// <param name="iWorkIndex">作業リストの配列の要素番号</param>
		/// <param name="iItemListLine">作業メニューの配列の要素番号</param>
		/// <returns="strError">エラーメッセージ</returns>
		private string MakeListTagError(int iWorkIndex, int iItemListLine)
		{
			//ファイル名表記
			string strError = m_strFileName + System.Environment.NewLine;
			//発生したエラー文の比較用
			string strCheck = strError;
			//作業メニューの配列の要素番号をメッセージ作成用の数値([WORK_nnn]の番号)に変更
			int iReadDataWorkNum = iItemListLine + 1;
			
			//タグが見つからない場合
			if(m_lweItem[iItemListLine].m_bNonTag)
			{
				//コレクション・明細のタグが見つからないエラー
				return strError + "  " + string.Format(Properties.Resources.ERROR_READ_ITEM_TAG, iReadDataWorkNum.ToString().PadLeft(3, '0')) +
						System.Environment.NewLine + System.Environment.NewLine;
			}
			else
			{
				// A missing tag returned early above, so overflow and no-data flags are not
				// reported for that work.
				if(m_lweItem[iItemListLine].m_bOverHeaderItemNum)
				{
					//ヘッダーの項目数超過エラー
					if (COLLECT_WORK == ((WorkData)alWorkData[iWorkIndex]).WorkType)
					{
						// The resource text gets the three-digit work number as its format
						// argument, e.g. menu index 2 becomes 003.
						strError += "  " + string.Format(Properties.Resources.ERROR_READ_HEADER_NUM_COLLECT, iReadDataWorkNum.ToString().PadLeft(3, '0')) + System.Environment.NewLine;
					}
					else
					{
						//ヘッダーの項目数超過エラー
						strError += "  " + string.Format(Properties.Resources.ERROR_READ_HEADER_NUM_CHECK, iReadDataWorkNum.ToString().PadLeft(3, '0')) + System.Environment.NewLine;
					}
				}

				if(m_lweItem[iItemListLine].m_bNonData)
				{
					//データ項目を一つも記憶できていないエラー
					if (COLLECT_WORK == ((WorkData)alWorkData[iWorkIndex]).WorkType)
					{
						// For check works the no-data message refers to the master item, which
						// CheckDataItemNum added in its place.
						strError += "  " + string.Format(Properties.Resources.ERROR_READ_NON_DATA_ITEM, iReadDataWorkNum.ToString().PadLeft(3, '0')) + System.Environment.NewLine;
					}
					else
					{
						//マスタ情報を一つも記憶できていないエラー
						strError += "  " + string.Format(Properties.Resources.ERROR_READ_NON_MASTER_ITEM, iReadDataWorkNum.ToString().PadLeft(3, '0')) + System.Environment.NewLine;
					}
				}

				if(m_lweItem[iItemListLine].m_bOverDataItemNum)
				{
					//データの項目数超過エラー
					if (COLLECT_WORK == ((WorkData)alWorkData[iWorkIndex]).WorkType)
					{
						strError += "  " + string.Format(Properties.Resources.ERROR_READ_DATA_NUM_COLLECT, iReadDataWorkNum.ToString().PadLeft(3, '0')) + System.Environment.NewLine;
					}
					else
					{
						//データ項目をチェック機能で第二項目以降で定義するエラー
						strError += "  " + string.Format(Properties.Resources.ERROR_READ_DATA_NUM_CHECK, iReadDataWorkNum.ToString().PadLeft(3, '0')) + System.Environment.NewLine;
					}
				}
			}

			//エラーがなかったら空文字を返す
			if (strError == strCheck)
			{
				return "";
			}

			return strError + System.Environment.NewLine;
		}

		/// <summary>
		/// WorkError.csに記憶しているエラーからエラーメッセージを作成
		/// </summary>
		/// <param name="iWorkIndex">作業リストの配列の要素番号</param>
		/// <returns="strError">エラーメッセージ</returns>
		private string MakeListError(int iWorkIndex)
		{
			// Builds one block per quoted line of the section, headed by its recorded line number
			// and text; lines without any flag are left out.
			string strError = "";		//エラーメッセージ

			//検索対象のループ
			for (int i = 0; i < m_lweItem[iWorkIndex].m_lParamError.Count; i++)
			{
				//ファイル名表記
				string strData = m_strFileName + "(" + m_lweItem[iWorkIndex].m_lParamError[i].m_iSetLine.ToString() + ") > "
					+ m_strFile[m_lweItem[iWorkIndex].m_lParamError[i].m_iSetLine - 1] + System.Environment.NewLine;
				//発生したエラー文を格納
				string strCheck = strData;

				//作業の種類に関するエラー
				if (m_lweItem[iWorkIndex].m_lParamError[i].m_bKind)
				{
					strData += "  " + Properties.Resources.ERROR_READ_ITEM_TYPE + System.Environment.NewLine;
				}

				//項目名のチェック
				if (m_lweItem[iWorkIndex].m_lParamError[i].m_bName)
				{
					strData += "  " + Properties.Resources.ERROR_READ_ITEM_NAME + System.Environment.NewLine;
				}

				//値がとりうるものをチェック
				if (m_lweItem[iWorkIndex].m_lParamError[i].m_bRange)
				{
					strData += "  " + Properties.Resources.ERROR_READ_RANGE + System.Environment.NewLine;
				}

				//バーコード記号体系のチェック
				if (m_lweItem[iWorkIndex].m_lParamError[i].m_bBarcode)
				{
					strData += "  " + Properties.Resources.ERROR_READ_BARCODE + System.Environment.NewLine;
				}

				//項目数チェック
				if (m_lweItem[iWorkIndex].m_lParamError[i].m_bCount)
				{
					strData += "  " + Properties.Resources.ERROR_READ_ITEM_NUM + System.Environment.NewLine;
				}

				//エラーがあったら文をくっつける
				if (strData != strCheck)
				{
					strError += strData + System.Environment.NewLine;
				}
			}

			return strError;
		}
	}
}
