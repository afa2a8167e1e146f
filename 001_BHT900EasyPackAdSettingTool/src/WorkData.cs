/*
 * Represents one work entry: its type (0 to 2), name, time stamp setting and output file name,
 * plus two ArrayLists of ItemData for header items and data items. The three-argument constructor
 * branches on the type to an Init method, which fills the fields and seeds the item lists. The
 * one-argument constructor stores only the type and leaves a blank entry that a SetDefault method
 * can then fill. The add, swap and delete methods edit the item lists in place by index. The
 * string setters reject any value whose CheckString.LenByte result is over the limit.
 */
using System.Collections;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    class WorkData
    {
        private const int WORK_TYPE_MIN  = 0;
        private const int WORK_TYPE_MAX  = 2;

        /// <summary>
        /// This limit is compared against CheckString.LenByte, not string.Length, so the check
        /// counts whatever that method counts.
        /// </summary>
        private const int WORK_NAME_MAX  = 14;

        private const int TIME_STAMP_MIN = 0;
        private const int TIME_STAMP_MAX = 4;

        private const int FILE_NAME_MAX =  12;

        private const int COLLECT_WORK     = 0;
        private const int PAIR_CHECK_WORK  = 1;
        private const int MULTI_CHECK_WORK = 2;

        private const int TIME_STAMP_COLLECT = 1;
        private const int TIME_STAMP_CHECK   = 0;
        
        private const int INDEX_HEADER = 0;
        private const int INDEX_DATA   = 1;

        /// <summary>
        /// Input-way value given to the first data item of both check work types; WriteFile uses
        /// the same number as its bar input value.
        /// </summary>
        private const int INPUT_BAR = 4;

        private int    m_iWorkType;
        private string m_strWorkName;
        private int    m_iTimeStamp;
        private string m_strWorkFileName;

        public int WorkType
        {
            get
            {
                return m_iWorkType;
            }
            set
            {
                // Out-of-range values are ignored without error, so a caller can tell the
                // assignment failed only by reading the property back.
                if (WORK_TYPE_MIN <= value && WORK_TYPE_MAX >= value)
                {
                    m_iWorkType = value;
                }
            }
        }

        public string WorkName
        {
            get
            {
                return m_strWorkName;
            }
            set
            {
                // A name over 14 by the CheckString.LenByte measure is dropped and the old name is
                // kept.
                if (WORK_NAME_MAX >= CheckString.LenByte(value))
                {
                    m_strWorkName = value;
                }
            }
        }

        public int TimeStamp
        {
            get
            {
                return m_iTimeStamp;
            }
            set
            {
                if (TIME_STAMP_MIN <= value && TIME_STAMP_MAX >= value)
                {
                    m_iTimeStamp = value;
                }
            }
        }

        public string WorkFileName
        {
            get
            {
                return m_strWorkFileName;
            }
            set
            {
                if (FILE_NAME_MAX >= CheckString.LenByte(value))
                {
                    m_strWorkFileName = value;
                }
            }
        }

        /// <summary>
        /// Both lists are public and are changed directly by other code as well as by the methods
        /// below. Their element order is the order in which WriteFile writes H lines (alHeader) and
        /// D lines (alData).
        /// </summary>
        public ArrayList alHeader = new System.Collections.ArrayList();
        public ArrayList alData   = new System.Collections.ArrayList();
        
        ///////////////////////////////////////////////////////////////////////////
        // Desc     作業データコンストラクタ
        // Param    int iWorkType 　      作業タイプ(0～2) int
        //          string strWorkName    作業名(1～14バイト) string
        //          string strFileName    ファイル名(1～12バイト) string
        // Return   なし
        public WorkData(int iWorkType, string strWorkName, string strFileName)
        {
            // A type outside 0 to 2 matches no case, so the object keeps its default fields: type
            // 0, null name and file name, and empty lists.
            switch (iWorkType)
            {
                // 回収入力
                case COLLECT_WORK:
                    InitCollectData(strWorkName, strFileName);
                    break;

                // 照合チェック
                case PAIR_CHECK_WORK:
                    InitPairCheckData(strWorkName);
                    break;

                // 複合チェック
                case MULTI_CHECK_WORK:
                    InitMultiCheckData(strWorkName);
                    break;
            }

        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     作業データコンストラクタ
        // Param    int iWorkType 　作業タイプ(0～2) int
        // Return   なし
        public WorkData(int iWorkType)
        {
            // Assigned directly, so there is no range check. Both lists start empty, and the
            // SetDefault methods depend on that when they address alData[0].
            m_iWorkType = iWorkType;
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     回収作業初期化
        // Param    string strCollectWorkName    作業名
        //          string strFileName           ファイル名
        // Return   なし
        private void InitCollectData(string strCollectWorkName, string strFileName)
        {
            // The Init methods write the fields directly, so the length and range checks in the
            // setters do not apply.
            m_iWorkType       = COLLECT_WORK;
            m_strWorkName     = strCollectWorkName;
            m_iTimeStamp      = TIME_STAMP_COLLECT;
            m_strWorkFileName = strFileName;
            // A new collect work starts with one header item and two data items, named from
            // resource prefixes with 1 and 2 appended.
            alHeader.Add(new ItemData(Properties.Resources.NAME_HEADER + "1"));
            alData.Add(new ItemData(Properties.Resources.NAME_DATA + "1"));
            alData.Add(new ItemData(Properties.Resources.NAME_DATA + "2"));
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     照合チェック作業初期化
        // Param    string strPairWorkName    作業名
        // Return   なし
        private void InitPairCheckData(string strPairWorkName)
        {
            m_iWorkType       = PAIR_CHECK_WORK;
            m_strWorkName     = strPairWorkName;
            m_iTimeStamp      = TIME_STAMP_CHECK;
            m_strWorkFileName = "";
            // The list is new and empty here, so index 0 on the next line is the item just added,
            // and that item is set to INPUT_BAR.
            alData.Add(new ItemData(Properties.Resources.NAME_MASTER_DATA));
            ((ItemData)this.alData[0]).InputWay = INPUT_BAR;
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     複合チェック作業初期化
        // Param    string strMultiWorkName    作業名
        // Return   なし
        private void InitMultiCheckData(string strMultiWorkName)
        {
            m_iWorkType       = MULTI_CHECK_WORK;
            m_strWorkName     = strMultiWorkName;
            m_iTimeStamp      = TIME_STAMP_CHECK;
            m_strWorkFileName = "";
            alData.Add(new ItemData(Properties.Resources.NAME_MASTER_DATA));
            ((ItemData)this.alData[0]).InputWay = INPUT_BAR;
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     回収作業システム初期値をセット
        // Param    なし
        // Return   なし
        public void SetDefaultCollectWork()
        {
            m_iWorkType       = COLLECT_WORK;
            m_strWorkName     = Properties.Resources.DEFAULT_COLLECT_WORK_NAME;
            m_iTimeStamp      = TIME_STAMP_COLLECT;
            m_strWorkFileName = Properties.Resources.DEFAULT_COLLECT_FILE_NAME;
            // Unlike InitCollectData, this adds no header item; the default collect work has two
            // data items only.
            alData.Add(new ItemData(Properties.Resources.DEFAULT_COLLECT_DATA_ITEM1));
            alData.Add(new ItemData(Properties.Resources.DEFAULT_COLLECT_DATA_ITEM2));
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     照合チェック作業システム初期値をセット
        // Param    なし
        // Return   なし
        public void SetDefaultPairCheckWork()
        {
            m_iWorkType       = PAIR_CHECK_WORK;
            m_strWorkName     = Properties.Resources.DEFAULT_PAIR_CHECK_WORK_NAME;
            m_iTimeStamp      = TIME_STAMP_CHECK;
            m_strWorkFileName = "";
            // alData[0] is the item added here only if alData was empty before. On a filled
            // instance, the first existing item would get INPUT_BAR instead.
            alData.Add(new ItemData(Properties.Resources.DEFAULT_PAIR_MASTER_DATA));
            ((ItemData)this.alData[0]).InputWay = INPUT_BAR;
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     複合チェック作業システム初期値をセット
        // Param    なし
        // Return   なし
        public void SetDefaultMultiCheckWork()
        {
            m_iWorkType       = MULTI_CHECK_WORK;
            m_strWorkName     = Properties.Resources.DEFAULT_MULTI_CHECK_WORK_NAME;
            m_iTimeStamp      = TIME_STAMP_CHECK;
            m_strWorkFileName = "";
            alData.Add(new ItemData(Properties.Resources.DEFAULT_MULTI_MASTER_DATA));
            ((ItemData)this.alData[0]).InputWay = INPUT_BAR;
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     ヘッダー項目追加
        // Param    string strHeaderName    項目名
        // Return   なし
        public void AddHeader(string strHeaderName)
        {
            alHeader.Add(new ItemData(strHeaderName));
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     データ項目追加
        // Param    string strDataName    項目名
        // Return   なし
        public void AddData(string strDataName)
        {
            alData.Add(new ItemData(strDataName));
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     隣り合う項目の入れ替え
        // Param    int iUpperIndex     上側の項目インデックス
        //          int iParentIndex    親ノード(0:ヘッダー 1:データ)
        // Return   なし
        public void ChangeItemData(int iUpperIndex, int iParentIndex)
        {
            // Swaps the item at iUpperIndex with the one below it. With [a, b, c] and iUpperIndex
            // 0, Insert at 2 gives [a, b, a, c] and RemoveAt 0 leaves [b, a, c]. iUpperIndex + 1
            // must be a valid index; otherwise Insert at iUpperIndex + 2 goes past Count and
            // ArrayList throws ArgumentOutOfRangeException.
            if (iParentIndex == INDEX_HEADER)
            {
                alHeader.Insert(iUpperIndex + 2, alHeader[iUpperIndex]);
                alHeader.RemoveAt(iUpperIndex);
            }
            else if (iParentIndex == INDEX_DATA)
            {
                alData.Insert(iUpperIndex + 2, alData[iUpperIndex]);
                alData.RemoveAt(iUpperIndex);
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     ヘッダー項目削除
        // Param    int iSelIndex    削除する項目インデックス
        // Return   なし
        public void DelHeaderItem(int iSelIndex)
        {
            // RemoveAt throws ArgumentOutOfRangeException for an index outside the list, and the
            // remaining items shift up by one.
            alHeader.RemoveAt(iSelIndex);
        }

        ///////////////////////////////////////////////////////////////////////////
        // Desc     データ項目削除
        // Param    int iSelIndex    削除する項目インデックス
        // Return   なし
        public void DelDataItem(int iSelIndex)
        {
            alData.RemoveAt(iSelIndex);
        }
    }
}
