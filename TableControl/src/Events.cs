/*
 * Event data for cell events: CellEventArgs carries a fixed row and column, and CellEventArgsIng
 * adds a writable Cancel flag, starting false, and a value string that handlers can read or
 * replace.
 */
using System;

namespace TableControl
{
    public class CellEventArgs : EventArgs
    {
        int column;
        int row;

        public CellEventArgs(int row, int col)
        {
            this.row = row;
            column = col;
        }

        public int Row
        {
            get { return row; }
        }

        public int Column
        {
            get { return column; }
        }
    }

    public class CellEventArgsIng : CellEventArgs
    {
        bool cancel;
        string valueStr;

        /// <summary>
        /// i and j are passed on as row and column, in that order.
        /// </summary>
        public CellEventArgsIng(int i, int j, string v)
            : base(i,j)
        {
            cancel = false;
            valueStr = v;
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public string ValueString
        {
            get { return valueStr; }
            set { valueStr = value; }
        }
    }
}
