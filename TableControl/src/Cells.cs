/*
 * Keeps a grid of cell objects in a two-dimensional array indexed [row, column]. It grows or
 * shrinks the grid by building a new array one row or column larger or smaller, copying the
 * existing cell references across and putting fresh cells in any new slot. Each cell carries its
 * text, formula, drawing rectangle, color, selection and edit flags, plus a list of string arrays.
 * With the parameterless constructor the array stays null until an add method creates it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TableControl
{
    public class cell
    {
        public bool allowEdit;
        public string value;
        public Rectangle rect;
        public Color color;
        public bool selected;

        public string formula;

        private List<string[]> list;
        public List<string[]> List
        {
            get { return list; }
            set
            {
                // The incoming list is copied before list is cleared, so assigning List its own
                // current contents keeps the entries instead of emptying them; the string arrays
                // themselves are shared, not copied.
                value = new List<string[]>(value);
                list.Clear();
                for (int i = 0; i < value.Count; i++)
                    list.Add(value[i]);                
            }
        }

        public cell()
        {
            list = new List<string[]>();
            selected = false;
            allowEdit = true;
        }

        public sbyte relation = 0;
    }
    
    public class Cells
    {
        public cell[,] cells;

        public Cells()
        {
            
        }

        /// <summary>
        /// Every slot gets its own new cell, so no entry of an i-by-j grid is null.
        /// </summary>
        public Cells(int i, int j)
        {
            cells = new cell[i, j];
            for (int ii = 0; ii < i; ii++)
                for (int jj = 0; jj < j; jj++)
                    cells[ii, jj] = new cell();
        }

        public cell this[int i, int j]
        {
            get { return cells[i, j]; }
            set { cells[i, j] = value; }
        }

        public Rectangle getRect(int i, int j)
        {
            return cells[i, j].rect;
        }

        public Color getColor(int i, int j)
        {
            return cells[i, j].color;
        }

        public void addColumn()
        {
            // With no array yet, a 0-by-1 array is created: one column, no rows and so no cells.
            if (cells != null)
            {
                cell[,] tempCells = new cell[cells.GetLength(0), cells.GetLength(1) + 1];
                for (int i = 0; i < cells.GetLength(0); i++)
                    for (int j = 0; j < cells.GetLength(1); j++)
                        tempCells[i, j] = cells[i, j];
                // Existing cells keep their positions; only the new last column receives fresh
                // cells.
                for (int i = 0; i < cells.GetLength(0); i++)
                    tempCells[i, cells.GetLength(1)] = new cell();
                cells = tempCells;
            }
            else cells = new cell[0,1];    
        }

        public void addColumnBef(int jj)
        {
            int j1 = 0;
            if (cells != null)
            {
                cell[,] tempCells = new cell[cells.GetLength(0), cells.GetLength(1) + 1];
                for (int i = 0; i < cells.GetLength(0); i++)
                {
                    j1 = 0;
                    // Walks the wider destination row, skipping index jj and taking source columns
                    // in order through j1. For 3 columns and jj = 1, destination columns 0, 2 and
                    // 3 get source columns 0, 1 and 2, and column 1 is then filled with new cells.
                    // jj must be from 0 to columnsCount; jj equal to columnsCount appends.
                    for (int j = 0; j < cells.GetLength(1) + 1; j++)
                        if (jj != j)
                        {
                          tempCells[i, j] = cells[i, j1];
                          j1++;
                        }
                }
                for (int i = 0; i < cells.GetLength(0); i++)
                  tempCells[i,jj] = new cell();
                cells = tempCells;
            }
            else cells = new cell[0, 1]; 
        }

        public void addRow()
        {
            if (cells != null)
            {
                cell[,] tempCells = new cell[cells.GetLength(0) + 1, cells.GetLength(1)];
                for (int i = 0; i < cells.GetLength(0); i++)
                    for (int j = 0; j < cells.GetLength(1); j++)
                        tempCells[i, j] = cells[i, j];
                for (int j = 0; j < cells.GetLength(1); j++)
                    tempCells[cells.GetLength(0), j] = new cell();
                cells = tempCells;
            }
            else cells = new cell[1, 0];
        }

        public void addRowBef(int ii)
        {
            // Unlike addColumnBef, a null array is left null here.
            int i1 = 0;
            if (cells != null)
            {
                cell[,] tempCells = new cell[cells.GetLength(0) + 1, cells.GetLength(1)];
                // Same skip-and-shift as addColumnBef but over rows; ii must be from 0 to
                // rowsCount.
                for (int i = 0; i < cells.GetLength(0) + 1; i++)
                    if (ii != i)
                    {
                        for (int j = 0; j < cells.GetLength(1); j++)
                          tempCells[i, j] = cells[i1, j];
                        i1++;
                    }        
                for (int j = 0; j < cells.GetLength(1); j++)
                    tempCells[ii, j] = new cell();
                cells = tempCells;
            }
        }

        public void removeRow(int ii)
        {
            int i1 = 0;
            if (cells != null)
            {
                // An index outside the current rows leaves the grid unchanged.
                if( ii >= 0 && ii < this.rowsCount)
                {
                   // Rows after ii shift up by one through i1, so removing row 1 of 4 moves rows 2
                   // and 3 to 1 and 2.
                   cell[,] tempCells = new cell[cells.GetLength(0) - 1, cells.GetLength(1)];
                   for (int i = 0; i < cells.GetLength(0); i++)
                     if (ii != i)
                     {
                       for (int j = 0; j < cells.GetLength(1); j++)
                         tempCells[i1, j] = cells[i, j];
                       i1++;
                     } 
                   cells = tempCells; 
                }             
            }
        }

        public void removeColumn(int jj)
        {
            int j1 = 0;
            if (cells != null)
            {
                // An index outside the current columns leaves the grid unchanged.
                if (jj >= 0 && jj < this.columnsCount)
                {
                cell[,] tempCells = new cell[cells.GetLength(0), cells.GetLength(1) - 1];
                for (int i = 0; i < cells.GetLength(0); i++)
                {
                    j1 = 0;
                    for (int j = 0; j < cells.GetLength(1); j++)
                        if (jj != j)
                        {
                            tempCells[i, j1] = cells[i, j];
                            j1++;
                        }
                }                    
                cells = tempCells;
                }
            }
        }

        /// <summary>
        /// Rows are dimension 0 and columns dimension 1, matching the [row, column] indexer.
        /// </summary>
        public int rowsCount
        {
            get { return cells.GetLength(0); }
        }

        public int columnsCount
        {
            get { return cells.GetLength(1); }
        }

    }
}
