/*
 * Sets the Enabled state of the six tree-editing buttons on MainForm (add work, add header, add
 * data, up, down, delete) from the kind of tree node that is selected. The methods that take a
 * count enable only their own add button, and only while the count is below 10; they disable every
 * other button. The item-node methods disable all add buttons and enable delete. They set Up and
 * Down from the selected node's place among its siblings. NodeUp and NodeDown touch only Up and
 * Down and leave the other four buttons as they were.
 */
using System;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    class WorkButton
    {
        const int WORK_MAX       = 10;
        const int HEADER_ITEM_MAX = 10;
        const int DATA_ITEM_MAX   = 10;

        /// <summary>
        /// Index of the first child under a parent; Up is disabled for a node at this index.
        /// </summary>
        const int TOP_NODE  = 0;

        // Formのビジネスロジック参照用
        private MainForm mfForm;

        public WorkButton(MainForm mfForm)
        {
            this.mfForm = mfForm;
        }

        public void DisabledButtonState()
        {
            mfForm.buttonAddWork.Enabled   = false;
            mfForm.buttonAddHeader.Enabled = false;
            mfForm.buttonAddData.Enabled   = false;
            mfForm.buttonUp.Enabled        = false;
            mfForm.buttonDown.Enabled      = false;
            mfForm.buttonDelete.Enabled    = false;
        }

        public void WorkViewNodeButtonState(int iWorkNum)
        {
            // The limit is inclusive at WORK_MAX: with 9 works the add button stays enabled, and
            // with 10 it is disabled.
            if (WORK_MAX <= iWorkNum)
            {
                mfForm.buttonAddWork.Enabled = false;
            }
            else
            {
                mfForm.buttonAddWork.Enabled = true;
            }

            mfForm.buttonAddHeader.Enabled = false;
            mfForm.buttonAddData.Enabled   = false;
            mfForm.buttonUp.Enabled        = false;
            mfForm.buttonDown.Enabled      = false;
            mfForm.buttonDelete.Enabled    = false;
        }

        public void WorkNodeButtonState()
        {
            mfForm.buttonAddWork.Enabled   = false;
            mfForm.buttonAddHeader.Enabled = false;
            mfForm.buttonAddData.Enabled   = false;

            // treeView.SelectedNode must be set before this is called, because its Index and
            // NextNode are read without a null check.
            if (mfForm.treeView.SelectedNode.Index == TOP_NODE)
            {
                mfForm.buttonUp.Enabled = false;
            }
            else
            {
                mfForm.buttonUp.Enabled = true;
            }

            // NextNode is null for the last sibling, so Down is disabled only on the final item
            // under its parent.
            if (mfForm.treeView.SelectedNode.NextNode == null)
            {
                mfForm.buttonDown.Enabled = false;
            }
            else
            {
                mfForm.buttonDown.Enabled = true;
            }

            mfForm.buttonDelete.Enabled = true;
        }

        public void HeaderNodeButtonState(int iHeaderNum)
        {
            mfForm.buttonAddWork.Enabled = false;

            // Same inclusive limit as for works: a tenth header item disables further header
            // additions.
            if (HEADER_ITEM_MAX <= iHeaderNum)
            {
                mfForm.buttonAddHeader.Enabled = false;
            }
            else
            {
                mfForm.buttonAddHeader.Enabled = true;
            }

            mfForm.buttonAddData.Enabled = false;
            mfForm.buttonUp.Enabled      = false;
            mfForm.buttonDown.Enabled    = false;
            mfForm.buttonDelete.Enabled  = false;
        }

        public void HeaderItemNodeButtonState()
        {
            mfForm.buttonAddWork.Enabled   = false;
            mfForm.buttonAddHeader.Enabled = false;
            mfForm.buttonAddData.Enabled   = false;

            // Same rules as WorkNodeButtonState, applied to a header item node.
            if (mfForm.treeView.SelectedNode.Index == TOP_NODE)
            {
                mfForm.buttonUp.Enabled = false;
            }
            else
            {
                mfForm.buttonUp.Enabled = true;
            }

            if (mfForm.treeView.SelectedNode.NextNode == null)
            {
                mfForm.buttonDown.Enabled = false;
            }
            else
            {
                mfForm.buttonDown.Enabled = true;
            }

            mfForm.buttonDelete.Enabled = true;
        }

        public void DataNodeButtonState(int iDataNum)
        {
            mfForm.buttonAddWork.Enabled   = false;
            mfForm.buttonAddHeader.Enabled = false;

            // DATA_ITEM_MAX works the same way: with an iDataNum of 10 or more, Add Data is off.
            if (DATA_ITEM_MAX <= iDataNum)
            {
                mfForm.buttonAddData.Enabled = false;
            }
            else
            {
                mfForm.buttonAddData.Enabled = true;
            }

            mfForm.buttonUp.Enabled      = false;
            mfForm.buttonDown.Enabled    = false;
            mfForm.buttonDelete.Enabled  = false;
        }

        public void DataItemNodeButtonState()
        {
            mfForm.buttonAddWork.Enabled   = false;
            mfForm.buttonAddHeader.Enabled = false;
            mfForm.buttonAddData.Enabled   = false;

            if (mfForm.treeView.SelectedNode.Index == TOP_NODE)
            {
                mfForm.buttonUp.Enabled = false;
            }
            else
            {
                mfForm.buttonUp.Enabled = true;
            }

            if (mfForm.treeView.SelectedNode.NextNode == null)
            {
                mfForm.buttonDown.Enabled = false;
            }
            else
            {
                mfForm.buttonDown.Enabled = true;
            }

            mfForm.buttonDelete.Enabled = true;
        }

        public void NodeUp()
        {
            // Disables Up only when the selected node sits at index 0 and never re-enables it;
            // Down is enabled without any check.
            if (mfForm.treeView.SelectedNode.Index == TOP_NODE)
            {
                mfForm.buttonUp.Enabled = false;
            }

            mfForm.buttonDown.Enabled = true;
        }

        public void NodeDown()
        {
            // Mirror of NodeUp: Down is turned off only for the last sibling, and Up is enabled
            // without any check.
            if (mfForm.treeView.SelectedNode.NextNode == null)
            {
                mfForm.buttonDown.Enabled = false;
            }

            mfForm.buttonUp.Enabled = true;
        }
    }
}
