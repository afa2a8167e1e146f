/*
 * Keeps the form's tree view in step with the caller's list of work settings: the work-list branch
 * gets one child node per WorkData entry in the shared ArrayList. A collect work gets header and
 * data branches with one child per item, while pair and multi check works get a master-data node,
 * named after their first data item, and a check-data node. The other methods add item nodes,
 * rename, move or delete the selected node, and renumber the work labels. The add, move and delete
 * methods read work names from alWorkData by tree position, so the caller must already have
 * updated the list to match. Labels are the position plus one, then ". ", then the work name, and
 * the tenth work shows 0.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using BHT_900_Easy_Pack_Ad_Setting_Tool.Properties;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool 
{
	// ワーク情報を管理するクラス
	class WorkTree
	{
        // 定数
        const int MASTER_DATA_INDEX = 0;
        /// <summary>
        /// Used only by ChangeWorkNode to spot the tenth position, whose label number wraps to 0 so
        /// that it stays one digit.
        /// </summary>
        const int MAX_WORK = 10;

        //ツリー内のアイコンのインデックス
        const int IMAGE_WORK_LIST		= 1;
        /// <summary>
        /// Each work type and each kind of child node gets its own icon index, set for both the
        /// normal and the selected state.
        /// </summary>
        const int IMAGE_COLLECT 		= 2;
        const int IMAGE_HEADER 	 		= 3;
        const int IMAGE_HEADER_ITEM 	= 4;
        const int IMAGE_DATA 		 	= 5;
        const int IMAGE_DATA_ITEM 		= 6;
        const int IMAGE_PAIR_CHECK 	 	= 7;
        const int IMAGE_MASTER_PAIR 	= 8;
        const int IMAGE_CHECK_PAIR 		= 9;
        const int IMAGE_MULTI_CHECK 	= 10;
        const int IMAGE_MASTER_MULTI	= 11;
        const int IMAGE_CHECK_MULTI		= 12;

		//ツリー内の階層
		const int LEVEL_WORK_LIST = 0;	// ワークリスト階層
        const int LEVEL_WORK = 1;	// ワーク階層
        const int LEVEL_HEADER = 2;	// ヘッダ階層
		/// <summary>
		/// Header and data branches sit on the same level and are told apart only by their index
		/// under the work node, 0 or 1.
		/// </summary>
		const int LEVEL_DATA = 2;	// データ階層
		const int LEVEL_ITEM   = 3;	// 項目階層

		// 項目名ノードのインデックス
        const int INDEX_WORK_LIST = 1;	// ワークリストインデックス
		const int INDEX_HEADER = 0;	// ヘッダインデックス
		const int INDEX_DATA   = 1;	// データインデックス

        /// <summary>
        /// Master and check nodes of check works use the same positions, 0 and 1, as the header and
        /// data branches of collect works, so ChangeWorkNode's reads of child 0 and child 1 succeed
        /// for every work type.
        /// </summary>
        const int INDEX_MASTER_DATA = 0; // マスタデータインデックス
        const int INDEX_CHECK_DATA = 1;	 // データ照合インデックス
        const int INDEX_TOP = 0;		 // 先頭インデックス

        const string PAUSE_CHAR = ". ";	// "."と半角スペース
		
        MainForm mfForm;	// MainFormのインスタンス
		/// <summary>
		/// Holds the same ArrayList object the caller passed, not a copy, so the caller's
		/// additions, removals and swaps are what this class sees.
		/// </summary>
		ArrayList alWorkData; // 各ワークのArrayList

		// コンストラクタ
		public WorkTree( MainForm mfForm, ArrayList alWorkData )
		{
			// MainFormをコピー
			this.mfForm = mfForm;

			// ArrayList コピー
			this.alWorkData = alWorkData;

			// WorkListNodeにイメージをセットする
			mfForm.treeView.Nodes[INDEX_WORK_LIST].ImageIndex = IMAGE_WORK_LIST;
			// Setting both image indexes keeps the icon unchanged when the node is selected.
			mfForm.treeView.Nodes[INDEX_WORK_LIST].SelectedImageIndex = IMAGE_WORK_LIST;

		} // WorkTree


		// ツリービューにワーク「照合・登録」表示を追加する
		public void AddCollectWork()
		{
			// 現在のノード数
			int iWorkNodeCount = mfForm.treeView.Nodes[INDEX_WORK_LIST].GetNodeCount(false);

			// The new node's position equals the current child count, so with 2 works present the
			// new one is labelled 3, and with 9 present it is labelled 0.
			int iWorkNum = 0;
			//10番目のワークは番号を0にする
			if( 9 != iWorkNodeCount ){
				iWorkNum = iWorkNodeCount + 1;
			}
			
			// ワーク情報ノード
			TreeNode WorkNode = new TreeNode();
			// alWorkData[iWorkNodeCount] must already hold the new WorkData, or the ArrayList
			// indexer throws.
			WorkNode.Text = iWorkNum.ToString() + PAUSE_CHAR +	// 例「1. 登録」 
				((WorkData)alWorkData[iWorkNodeCount]).WorkName;
			WorkNode.ImageIndex = IMAGE_COLLECT;
			WorkNode.SelectedImageIndex = IMAGE_COLLECT;
			
			// ヘッダ情報ノード
			WorkNode.Nodes.Add( Resources.NAME_HEADER );
			WorkNode.Nodes[INDEX_HEADER].ImageIndex = IMAGE_HEADER;
			WorkNode.Nodes[INDEX_HEADER].SelectedImageIndex = IMAGE_HEADER;

			// アイテム情報ノード(ヘッダ section)
			for( int i=0; i<((WorkData)alWorkData[iWorkNodeCount]).alHeader.Count; ++i )
			{
                // ノードの追加
                WorkNode.Nodes[INDEX_HEADER].Nodes.Add( ((ItemData)((WorkData)alWorkData[iWorkNodeCount]).alHeader[i]).Name );
				
				// イメージをセットする
				WorkNode.Nodes[INDEX_HEADER].Nodes[i].ImageIndex = IMAGE_HEADER_ITEM;
				WorkNode.Nodes[INDEX_HEADER].Nodes[i].SelectedImageIndex = IMAGE_HEADER_ITEM;
				
			} // for

			// データ情報ノード
            WorkNode.Nodes.Add( Resources.NAME_DATA );
			WorkNode.Nodes[INDEX_DATA].ImageIndex = IMAGE_DATA;
			WorkNode.Nodes[INDEX_DATA].SelectedImageIndex = IMAGE_DATA;

			// アイテム情報ノード	(データ section)
			for(int i=0; i<((WorkData)alWorkData[iWorkNodeCount]).alData.Count; ++i)
			{
                // ノードの追加
                WorkNode.Nodes[INDEX_DATA].Nodes.Add(((ItemData)((WorkData)alWorkData[iWorkNodeCount]).alData[i]).Name);

				// イメージをセットする
				WorkNode.Nodes[INDEX_DATA].Nodes[i].ImageIndex = IMAGE_DATA_ITEM;
				WorkNode.Nodes[INDEX_DATA].Nodes[i].SelectedImageIndex = IMAGE_DATA_ITEM;

			} // for
			// The node is added before the Expand calls because Nodes[iWorkNodeCount] only exists
			// once the new work is in the tree.
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes.Add(WorkNode);	// ワークノードを追加
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iWorkNodeCount].Expand();		//ワークノードを広げる
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iWorkNodeCount].Nodes[INDEX_HEADER].Expand();	// ヘッダ情報ノードを広げる
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iWorkNodeCount].Nodes[INDEX_DATA].Expand();	// データ情報ノードを広げる
		
		} // AddCollectWork


		// ツリービューにワーク「照合」表示を追加する
		public void AddPairCheckWork()
		{
			// 現在のノード数
			int iWorkNodeCount = mfForm.treeView.Nodes[INDEX_WORK_LIST].GetNodeCount(false);
			
			int iWorkNum = 0;
			//10番目のワークは番号を0にする
			if( 9 != iWorkNodeCount ){
				iWorkNum = iWorkNodeCount + 1;
			}

			// ワーク情報ノード
			TreeNode WorkNode = new TreeNode();
			// Same numbering and list-index rule as AddCollectWork.
			WorkNode.Text = iWorkNum.ToString() + PAUSE_CHAR + ((WorkData)alWorkData[iWorkNodeCount]).WorkName;	// 例「1. 照合」
			WorkNode.ImageIndex = IMAGE_PAIR_CHECK;
			WorkNode.SelectedImageIndex = IMAGE_PAIR_CHECK;
			
			// マスタデータ情報ノード
			WorkNode.Nodes.Add( ((ItemData)((WorkData)alWorkData[iWorkNodeCount]).alData[MASTER_DATA_INDEX]).Name );
			// The master node's text comes from alData[0], so a check work must hold at least one
			// data item before it is added.
			WorkNode.Nodes[INDEX_MASTER_DATA].ImageIndex = IMAGE_MASTER_PAIR;
			WorkNode.Nodes[INDEX_MASTER_DATA].SelectedImageIndex = IMAGE_MASTER_PAIR;
			
			// データ照合情報ノード
			WorkNode.Nodes.Add( Resources.NAME_CHECK_DATA );
			WorkNode.Nodes[INDEX_CHECK_DATA].ImageIndex = IMAGE_CHECK_PAIR;
			WorkNode.Nodes[INDEX_CHECK_DATA].SelectedImageIndex = IMAGE_CHECK_PAIR;

			// Unlike a collect work, only the work node is expanded here, since its two children
			// have no children of their own.
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes.Add(WorkNode);	// ワークノードを追加

			//ノードを広げて表示する
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[mfForm.treeView.Nodes[INDEX_WORK_LIST].GetNodeCount(false) - 1].Expand();

		} // AddPairCheckWork


		// ツリービューにワーク「複照合」表示を追加する
		public void AddMultiCheckWork()
		{
			// 現在のノード数
			int iWorkNodeCount = mfForm.treeView.Nodes[INDEX_WORK_LIST].GetNodeCount(false);

			int iWorkNum = 0;
			//10番目のワークは番号を0にする
			if( 9 != iWorkNodeCount ){
				iWorkNum = iWorkNodeCount + 1;
			}
			
			// ワーク情報ノード
			TreeNode WorkNode = new TreeNode();
			WorkNode.Text = iWorkNum.ToString() + PAUSE_CHAR + ((WorkData)alWorkData[iWorkNodeCount]).WorkName;	// 例「1. 複照合」
			WorkNode.ImageIndex = IMAGE_MULTI_CHECK;
			WorkNode.SelectedImageIndex = IMAGE_MULTI_CHECK;
			
			//マスタデータ情報ノード
			WorkNode.Nodes.Add( ((ItemData)((WorkData)alWorkData[iWorkNodeCount]).alData[MASTER_DATA_INDEX]).Name );
			WorkNode.Nodes[INDEX_MASTER_DATA].ImageIndex = IMAGE_MASTER_MULTI;
			WorkNode.Nodes[INDEX_MASTER_DATA].SelectedImageIndex = IMAGE_MASTER_MULTI;
			
			// データ照合情報ノード
			WorkNode.Nodes.Add( Resources.NAME_CHECK_DATA );
			WorkNode.Nodes[INDEX_CHECK_DATA].ImageIndex = IMAGE_CHECK_MULTI;
			WorkNode.Nodes[INDEX_CHECK_DATA].SelectedImageIndex = IMAGE_CHECK_MULTI;
			
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes.Add(WorkNode);	// ワークノードを追加

			//ノードを広げて表示する
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[mfForm.treeView.Nodes[INDEX_WORK_LIST].GetNodeCount(false) - 1].Expand();
			
		} // AddMultiCheckWork

		
		// ヘッダ項目ノード追加
		public void AddHeaderItemNode( String strHeaderName )
		{
			// ヘッダノードでない場合は処理をしない
			if( (INDEX_HEADER != mfForm.treeView.SelectedNode.Index) || (LEVEL_HEADER != mfForm.treeView.SelectedNode.Level) )
				return;
			
			// The guard requires index 0 at level 2. Check works also have a child at index 0 on
			// that level, so the caller must pick the node.
			mfForm.treeView.SelectedNode.Nodes.Add( strHeaderName );
			// The new item is the last child, at count minus one, which is why its icons are set
			// by that index.
			int iHeaderNodeCount = mfForm.treeView.SelectedNode.GetNodeCount(false) - 1;
			mfForm.treeView.SelectedNode.Nodes[iHeaderNodeCount].ImageIndex = IMAGE_HEADER_ITEM;
			mfForm.treeView.SelectedNode.Nodes[iHeaderNodeCount].SelectedImageIndex = IMAGE_HEADER_ITEM;

			mfForm.treeView.SelectedNode.Expand();

		} // AddHeaderItemNode


		// データ項目ノード追加
		public void AddDataItemNode( String strDataName )
		{
			// データノードでない場合は処理をしない
			if( (INDEX_DATA != mfForm.treeView.SelectedNode.Index) || (LEVEL_DATA != mfForm.treeView.SelectedNode.Level) )
				return;
			
			// Same pattern as AddHeaderItemNode, but only for the branch at index 1 on level 2.
			mfForm.treeView.SelectedNode.Nodes.Add( strDataName );
			int iDataNodeCount = mfForm.treeView.SelectedNode.GetNodeCount(false) - 1;
			mfForm.treeView.SelectedNode.Nodes[iDataNodeCount].ImageIndex = IMAGE_DATA_ITEM;
			mfForm.treeView.SelectedNode.Nodes[iDataNodeCount].SelectedImageIndex = IMAGE_DATA_ITEM;
			mfForm.treeView.SelectedNode.Expand();
			
		} // AddDataItemNode


		// 選択中のワークノードの名前を変える
		public void ChangeWorkNodeName( string strName )
		{
			// ワークノードが10だったら、インデックスの値を10に変更しないようにする。
			int iWorkNum = 0;
			// Assumes the selected node is a work node. Its index gives the label number, with
			// index 9 wrapping to 0.
			if( 9 != mfForm.treeView.SelectedNode.Index ){
				iWorkNum = mfForm.treeView.SelectedNode.Index + 1;
			}
			mfForm.treeView.SelectedNode.Text = iWorkNum.ToString() + PAUSE_CHAR + strName;
		
		} // ChangeWorkNodeName
		

		// 選択中の項目ノードの名前を変える
		public void ChangeItemNodeName( string strName )
		{
			// Only the tree text changes here. The ItemData name is kept by the caller.
			mfForm.treeView.SelectedNode.Text = strName;
			
		} // ChangeItemNodeName


		// 選択中のマスタデータ名を変える（フォーム）
		public void ChangeMasterNodeName( String strName )
		{
			// The selected node must be a check work, whose first child is the master-data node.
			mfForm.treeView.SelectedNode.Nodes[ MASTER_DATA_INDEX ].Text = strName;

		} // ChangeMasterNodeName
		
	
		// 選択中のワークノードを上に移動する
		public void UpWorkNode()
		{
			// Moving up is done as a swap of the selected work with the one above it, so
			// ChangeWorkNode gets the selected index itself.
			int lowerNode = mfForm.treeView.SelectedNode.Index;

			// 一番上の位置でだったら何もしない
			if( INDEX_TOP == lowerNode)
				return;

			// ワークノードを入れ替える
			ChangeWorkNode( lowerNode );

			// ワークノードを上に移動したノードを選択させる
			mfForm.treeView.SelectedNode = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[lowerNode - 1];
		
		} // UpWorkNode


		// 選択中のワークノードを下に移動する
		public void DownWorkNode()
		{
			// Moving down swaps with the next node, so ChangeWorkNode gets index + 1, the lower
			// node of that pair.
			int lowerNode = mfForm.treeView.SelectedNode.Index;

			// 一番下の位置だったら何もしない
			if( mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes.Count - 1 == lowerNode )
				return;

			// ワークノードを入れ替える
			ChangeWorkNode( lowerNode + 1 );

			// ワークノードを下に移動したノードを選択させる
			mfForm.treeView.SelectedNode = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[lowerNode + 1];
		
		} // DownWorkNode


		// ワークノードを入れ替える
		private void ChangeWorkNode( int iLowerNode )
		{
			// 入れ替えるワークのコピーを作る
			Object copyNode = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode - 1].Clone();

			// 開閉状態を格納する変数を用意
			bool[] nodeExpand = new bool[3];
			// The expanded states of the upper node are saved before it is removed, then reapplied
			// to its copy at the lower position.
			nodeExpand[0] = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode - 1].IsExpanded;	// ワークが開いているかどうか
			nodeExpand[1] = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode - 1].Nodes[INDEX_HEADER].IsExpanded;		// ヘッダが開いているかどうか
			nodeExpand[2] = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode - 1].Nodes[INDEX_DATA].IsExpanded;		// データが開いているかどうか

			// シリアルノードを入れ替える
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes.Insert( iLowerNode + 1, (TreeNode) copyNode );	// 保存したコピーを挿入
			// Swap trace with iLowerNode = 2 and nodes A, B, C at 0 to 2: a copy of B goes in at
			// 3, giving A B C B', and then B at 1 is removed, giving A C B'.
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode - 1].Remove();		// 古い位置にあるワークノードを削除

			// このままではインデックスと実際に表示されるワーク名が合わなくなる。
			// しかも、ワークノードは10つまでしかない場合の事も考えて
			// 10つかをチェックしてエラーしないようにする
			int iWorkNum = 0;
			// Position iLowerNode shows iLowerNode + 1, except that the tenth position, index 9,
			// shows 0.
			if( MAX_WORK != iLowerNode + 1 ){
				iWorkNum = iLowerNode + 1;
			}

			// Names are read from alWorkData at the new positions, so the caller must have swapped
			// the two WorkData entries already. The upper label is iLowerNode itself, which is its
			// index plus one.
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode].Text = iWorkNum.ToString() 
				+ PAUSE_CHAR + ((WorkData)alWorkData[iLowerNode]).WorkName;
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode - 1].Text = iLowerNode.ToString() 
				+ PAUSE_CHAR + ((WorkData)alWorkData[iLowerNode - 1]).WorkName;
			
			// 保存しておいた開閉状態に変更する
			if( nodeExpand[0] )	// もともと開いていた場合
				mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode].Expand();		// 開く
			
			if( nodeExpand[1] )	// もともと開いていた場合
				mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode].Nodes[INDEX_HEADER].Expand();	// 開く

			if( nodeExpand[2] )	// もともと開いていた場合
				mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iLowerNode].Nodes[INDEX_DATA].Expand();	// 開く

		} // ChangeWorkNode


		// 選択中の項目ノードを上に移動する
		public void UpItemNode()
		{
			// 項目階層ではなかったら何もしない
			if( LEVEL_ITEM != mfForm.treeView.SelectedNode.Level )
				return;

			// Items can only be reordered among their siblings, so index 0 cannot move up.
			int lowerNode = mfForm.treeView.SelectedNode.Index;

			// 1番目のインデックスだったら何もしない
			if( INDEX_TOP == lowerNode )
				return;
			
			// The grandparent is the work node and the parent is the header or data branch. Both
			// indexes are kept because the selected node is replaced by the swap.
			int workIndex  = mfForm.treeView.SelectedNode.Parent.Parent.Index;	// 特定のワーク情報のインデックスを保存
			int parentnode = mfForm.treeView.SelectedNode.Parent.Index;			// 親ノードのインデックスを保存
			
			// 項目名ノードを入れ替える
			ChangeItemNode( lowerNode, workIndex, parentnode );

			// 項目名ノードを上に移動したノードを選択させる
			mfForm.treeView.SelectedNode = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[workIndex].Nodes[parentnode].Nodes[lowerNode - 1];
		
		} // UpItemNode


		// 選択中の項目ノードを下に移動する
		public void DownItemNode()
		{
			// 項目階層ではなかったら何もしない
			if( LEVEL_ITEM != mfForm.treeView.SelectedNode.Level )
				return;

			// The lower bound is the parent's child count minus one.
			int lowerNode = mfForm.treeView.SelectedNode.Index;

			// 項目ノードの一番下はインデックスの数-1なので何もしない
			if( mfForm.treeView.SelectedNode.Parent.Nodes.Count - 1 == mfForm.treeView.SelectedNode.Index )	
				return;
			
			// Same path capture as UpItemNode, for reselecting after the swap.
			int workIndex  = mfForm.treeView.SelectedNode.Parent.Parent.Index;	// 特定のワーク情報のインデックスを保存
			int parentnode = mfForm.treeView.SelectedNode.Parent.Index;			// 親ノードのインデックスを保存
			
			// 項目名ノードを入れ替える
			ChangeItemNode( lowerNode + 1, workIndex, parentnode );
			
			// 項目名ノードを下に移動したノードを選択させる
			mfForm.treeView.SelectedNode = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[workIndex].Nodes[parentnode].Nodes[lowerNode + 1];
			
		} // DownItemNode

		
		// 項目名ノードを入れ替える
		private void ChangeItemNode( int iLowerNode, int iWorkIndex, int iParentNode )
		{
			// 入れ替える項目のコピーを作る
			Object copyNode = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iWorkIndex].Nodes[iParentNode].Nodes[iLowerNode - 1].Clone();
			
			// 項目ノードを入れ替える
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iWorkIndex].Nodes[ iParentNode ].Nodes.Insert( iLowerNode + 1, 
				(TreeNode)copyNode );	// 入れ替える場所に保存したコピーを挿入
			// This is the same copy, insert and remove sequence as ChangeWorkNode, but item labels
			// are not renumbered and expanded states are not restored.
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[iWorkIndex].Nodes[ iParentNode ].Nodes[iLowerNode - 1].Remove();		// 古い位置にある項目ノードを削除

		} // ChangeItemNode


		// ツリービューから、選択中のノードを削除する
		public void DelSelNode()
		{
			// This works on any level. Work labels are rebuilt afterwards in every case, and
			// alWorkData must already have the matching entry removed so that each index lines up.
			mfForm.treeView.SelectedNode.Remove();
			
			// インデックスと実際に表示されるワーク名が合わなくなるので修正
			int iTreeNodesCount = mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes.Count;
			// The removal has already shortened Nodes, so the count is taken after it.
			for( int i = 0; i < iTreeNodesCount; ++i )
			{
				// Every work is renumbered from 1 by its position after the removal, and the tenth
				// shows as 0, the same wrap as when adding.
				mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes[i].Text = ((i + 1) % MAX_WORK).ToString() 
					+ PAUSE_CHAR + ((WorkData)alWorkData[i]).WorkName;
			}
		
		} // DelSelNode


		// ツリービューから、すべてのワーク表示を削除する
		public void DelWorkView()
		{
			// Only the children of the work list are cleared. The work-list node itself and its
			// icon stay.
			mfForm.treeView.Nodes[INDEX_WORK_LIST].Nodes.Clear();
		
        } // DelWorkView
	
    } // class

} // namespace
