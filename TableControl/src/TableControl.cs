/*
 * Implements a WinForms user control that hand-draws an editable grid on panel1, framed by column
 * labels with a demand strip under them and by row labels with a supply strip beside them. Five
 * Cells collections hold the elements, and every structural or size change re-derives each
 * element's pixel rectangle from six size fields, invalidates panel1 and raises an event. Mouse,
 * key and menu handlers turn a panel1 point into row/column codes through pointToCell and act
 * through the select* methods, which clear the other kinds before selecting one. The single
 * textBox1 editor commits into whatever is selected. Nothing is painted until createTable has run
 * and Refresh_ has been set to true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TableControl
{
    public partial class TableControl : UserControl
    {
        /// <summary>
        /// The main grid, indexed [row, column]. Its rowsCount and columnsCount are the table size
        /// that every range check in this class uses. It stays null until createTable runs.
        /// </summary>
        Cells cells;
        /// <summary>
        /// Column labels: a single row with one element per grid column. Every column add, insert
        /// and delete changes it together with cells and colDemand, so element j in each describes
        /// grid column j.
        /// </summary>
        Cells columnH;
        /// <summary>
        /// Row labels: a single column with one element per grid row, kept in step with cells by
        /// every row add, insert and delete.
        /// </summary>
        Cells rowsH;
        /// <summary>
        /// Supply elements, one per grid row, drawn in the strip between the row labels and the
        /// grid. pointToCell, setCellColor and setAllowCellEdit address them with column code -2.
        /// </summary>
        Cells rowsSupply;
        /// <summary>
        /// Demand elements, one per grid column, drawn in the strip below the column labels and
        /// addressed with row code -2.
        /// </summary>
        Cells colDemand;
        /// <summary>
        /// Height of a grid row in pixels. Together with the five sizes below it fixes every
        /// rectangle; with the defaults, cell (i, j) starts at x = j*40 + 70 + 50 and y = i*30 + 70
        /// + 30.
        /// </summary>
        int cellH;
        int cellW;
        /// <summary>
        /// Height of the column-label band at the top; the demand strip starts directly below it.
        /// </summary>
        int colLabelH;
        /// <summary>
        /// Width of the row-label band at the left; the supply strip starts directly to its right.
        /// </summary>
        int rowLabelW;
        /// <summary>
        /// Height of the demand strip and width of the supply strip. Grid cells therefore begin at
        /// x = rowLabelW + rowSupplyW and y = colLabelH + colDemandH, which is 120 and 100 with the
        /// defaults.
        /// </summary>
        int colDemandH;
        int rowSupplyW;
        /// <summary>
        /// Paint gate: while it is false, panel1_Paint draws nothing. createTable resets it, so a
        /// caller has to set Refresh_ to true after building a table.
        /// </summary>
        bool refreshing = false;
        /// <summary>
        /// When true, cell, demand and supply values must pass double.TryParse under the current
        /// culture, or the set call returns without changing anything. Labels are never checked.
        /// </summary>
        bool enforceDigit = false;

        /// <summary>
        /// Null when no cell is selected. Otherwise it holds a two-element array [row, column],
        /// which selectCell overwrites in place when the selection moves.
        /// </summary>
        int[] selectedCell;
        /// <summary>
        /// Index of the selected column label, or -1 for none. selectedRowLabel, selectedRowSupply
        /// and selectedColDemand follow the same -1 convention.
        /// </summary>
        int selectedColLabel;
        int selectedRowLabel;

        int selectedRowSupply;
        int selectedColDemand;

        /// <summary>
        /// Transparent means each demand element is drawn in its own color. Any other value
        /// overrides all of them in drawColDemand; rowSupplyColor does the same in drawRowSupply.
        /// </summary>
        Color colDemandColor = Color.Transparent;
        Color rowSupplyColor = Color.Transparent;
        /// <summary>
        /// Fill that drawCell uses for any cell whose allowEdit is false, in place of that cell's
        /// own color.
        /// </summary>
        Color colCellNoEdit = Color.Transparent;
        /// <summary>
        /// Global switches read only by the double-click editor, the context menu and the Enter key
        /// path. The public add, delete and set methods never read them.
        /// </summary>
        bool allowToEditCells = true;
        bool allowToEditRows = true;
        bool allowToEditColumns = true;
        bool allowToEditRowsSuplly = true;
        bool allowToEditColDemand = true;
        bool allowToAddRows = true;
        bool allowToAddColumns = true;
        bool allowToDeleteRows = true;
        bool allowToDeleteColumns = true;
        /// <summary>
        /// A single ToolTip shared by all of panel1. panel1_MouseMove replaces its text or removes
        /// it as the mouse moves.
        /// </summary>
        ToolTip tooltip = new ToolTip();

        /// <summary>
        /// Read by panel1_MouseMove. When false, every move over a position removes the tooltip
        /// instead of setting one.
        /// </summary>
        public bool ShowToolTips { get { return showTooltips;} set { showTooltips = value;} }
        bool showTooltips = true;

        /// <summary>
        /// Read by contextMenuStrip1_Opening. When false, every opening of the menu is cancelled.
        /// </summary>
        public bool ShowMenu { get { return showMenu; } set { showMenu = value; } }
        bool showMenu=true;
        Point menuPoint;    // miejsce myszy w panel1 przy otwarciu context menu

        

        /// <summary>
        /// The sizes are set after InitializeComponent and before any table exists; createTable and
        /// every relayout read them. cells stays null here, so the getters return null, 0 or -127
        /// until createTable is called.
        /// </summary>
        public TableControl() //konstruktor
        {           
            InitializeComponent();          
            cellH = 30;
            cellW = 40;
            colLabelH = 70;
            rowLabelW = 70;
            rowSupplyW = 50;
            colDemandH = 30;
            selectedCell = null;        // zmienne do pozycjonowania calej tabeli
            selectedColLabel = -1;
            selectedRowLabel = -1;
            selectedColDemand = -1;
            selectedRowSupply = -1;

        }
        /// <summary>
        /// Declared without override, so it hides the inherited Focus only for calls made through a
        /// TableControl reference. It moves focus to button1, the small button whose PreviewKeyDown
        /// handler receives the arrow and Enter keys.
        /// </summary>
        public void Focus() { button1.Focus(); } // funkcja focusu na komponencie

        /// <summary>
        /// Replaces any existing table. The selection indices are reset because the old ones would
        /// point into discarded collections. refreshing is set to false, so nothing is painted
        /// until Refresh_ is set again. i is the row count and j the column count.
        /// </summary>
        public void createTable(int i, int j, params int[] w) //  tworzenie tabeli o i x j rozmiarach
        {
            selectedCell = null;            // czyszczenie 
            selectedColLabel = -1;
            selectedRowLabel = -1;
            selectedColDemand = -1;
            selectedRowSupply = -1;
            refreshing = false;
            cells = new Cells(i, j);        // komorki
            rowsH = new Cells(i, 1);        // wiersze labele
            columnH = new Cells(1, j);      // kolumny labele
            rowsSupply = new Cells(i, 1);   // podaz komorki    
            colDemand = new Cells(1, j);    // popyt komorki
                      
            // Example with the default sizes, createTable(2, 3): cell (1, 2) gets (200, 130, 40,
            // 30), column label 2 gets (200, 0, 40, 70), demand 2 gets (200, 70, 40, 30), row
            // label 1 gets (0, 130, 70, 30) and supply 1 gets (70, 130, 50, 30).
            for (int rows = 0; rows < i; rows++)    //petla wypelnienia pustymi komorkami, oraz ustawienia rozmiaru labeli
            {
                for (int columns = 0; columns < j; columns++)
                {
                    cells[rows, columns].rect = new Rectangle(columns * cellW + rowLabelW + rowSupplyW, rows * cellH + colLabelH + colDemandH, cellW, cellH);
                    columnH[0, columns].rect = new Rectangle(columns * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                    colDemand[0, columns].rect = new Rectangle(columns * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                }
                rowsH[rows, 0].rect = new Rectangle(0, rows * cellH + colLabelH + colDemandH, rowLabelW, cellH);
                rowsSupply[rows, 0].rect = new Rectangle(rowLabelW, rows * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
            }
            

            // Raised only after every rectangle has been assigned, so a handler can immediately
            // fill in values and labels through the set methods.
            if (tableCreated != null) tableCreated(this, EventArgs.Empty);          // powiadomienie o utworzeniu tabeli
        }

        public Color ColorCellNoEdit { get { return colCellNoEdit; } set { colCellNoEdit = value; } }

        /// <summary>
        /// Appends without touching the selection: appending shifts no existing index, so the
        /// stored selected indices stay valid. Requires createTable to have run, because cells is
        /// read here without a null check.
        /// </summary>
        public void addColumn()             //funkcja dodaje kolumne do tabeli
        {
            // The column count before the append is the index of the new column. With 3 columns it
            // is 3, and the new cells start at x = 3*40 + 120 = 240 with the default sizes.
            int col = cells.columnsCount;   // licznik kolumn

            cells.addColumn();              // dodanie kolumny

            for (int i = 0; i < cells.rowsCount; i++)   //przypisanie komurkom pozycji
            {
                cells[i, col].rect = new Rectangle(col * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
            }

            // The label and demand collections grow separately and are addressed by their own last
            // index. That index equals col because all three collections had the same count.
            columnH.addColumn();                                    // Labele
            columnH[0, columnH.columnsCount - 1].rect = new Rectangle(col * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);

            colDemand.addColumn();
            colDemand[0, colDemand.columnsCount - 1].rect = new Rectangle(col * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);



            // A whole-panel invalidate. The next paint also calls setPanelSize, which widens
            // panel1 to fit the new column.
            panel1.Invalidate();        //odswiezenie panelu
            if (colAdded != null) colAdded(this, EventArgs.Empty);              // powiadomienie o dodaniu kolumny



        }

        /// <summary>
        /// Inserting shifts every later column right by one. So every selection is cleared first,
        /// because stored indices would otherwise name the wrong element, and every rectangle is
        /// recomputed. An index outside 0..columnsCount-1 does nothing and raises no event;
        /// appending is done by addColumn.
        /// </summary>
        public void addColumnBef(int column)        // funkcja dodaje kolumne w wybranym miejscu
        {
                   
            if (column >= 0 && column < cells.columnsCount) //czy numer kolumny jest wiekszy od 0 i mniejszy od ilości kolumn
            {
                selectCell(-1, -1);                         // odznaczenie elementów w tabeli
                selectColumn(-1);
                selectRow(-1);
                selectColDemand(-1);
                selectRowSupply(-1);

                // All three column-indexed collections get the insertion at the same index, so
                // element j of each still describes the same grid column.
                columnH.addColumnBef(column);               // komurki, kolumny, etc.
                colDemand.addColumnBef(column);
                cells.addColumnBef(column);
                for(int i=0;i<cells.rowsCount;i++)          // przepisanie kommurkom pozycji w panelu
                    for (int j = 0; j < cells.columnsCount; j++)
                    {
                        cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                        columnH[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                        colDemand[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                    }
                panel1.Invalidate();                // reodswiezenie panelu
                if (colAdded != null) colAdded(this, EventArgs.Empty);      // powiadomienie o dodaniu kolumny
            }
        }
        
        /// <summary>
        /// The row counterpart of addColumn. The selection is left alone because appending shifts
        /// no existing row. Example: with 2 rows, the new row gets index 2 and y = 2*30 + 100 = 160
        /// with the default sizes.
        /// </summary>
        public void addRow()                //funkcja dodaje wiersz do tabeli
        {
            int rows = cells.rowsCount;     //licznik 

            cells.addRow();                 // wiersz

            for (int i = 0; i < cells.columnsCount; i++)        // przypisanie komurkom pozycji
            {
                cells[rows, i].rect = new Rectangle(i * cellW + rowLabelW + rowSupplyW, rows * cellH + colLabelH + colDemandH, cellW, cellH);
            }

            // Row labels and supply elements grow with the grid, so every row-indexed collection
            // keeps the same rowsCount.
            rowsH.addRow();             // label
            rowsH[rows, 0].rect = new Rectangle(0, rows * cellH + colLabelH + colDemandH, rowLabelW, cellH);

            rowsSupply.addRow();        // podaz
            rowsSupply[rows, 0].rect = new Rectangle(rowLabelW, rows * cellH + colLabelH + colDemandH, rowSupplyW, cellH);

            panel1.Invalidate();        // reodswiezenie panelu
            if (rowAdded != null) rowAdded(this, EventArgs.Empty);      // czy dodany

        }


        /// <summary>
        /// Inserting before row shifts every later row down by one. So every selection is cleared
        /// and every row's rectangles are recomputed. An index outside 0..rowsCount-1 does nothing
        /// and raises no event.
        /// </summary>
        public void addRowBef(int row)      // dodawanie wiersza wybraniego miejsca
        {

            if (row >= 0 && row < cells.rowsCount)  //czy mozna dodac wiersz
            {
                selectCell(-1, -1);             // odznaczenie elementów tabeli
                selectColumn(-1);
                selectRow(-1);
                selectColDemand(-1);
                selectRowSupply(-1);

                rowsH.addRowBef(row);           // wiersz, label, podaz
                rowsSupply.addRowBef(row);
                cells.addRowBef(row);

                // Example with the default sizes: after inserting before row 0, the former row 0
                // moves from y = 100 to y = 130 and the new row takes y = 100.
                for (int i = 0; i < cells.rowsCount; i++)       //przepisanie komurki naowo
                {
                    for (int j = 0; j < cells.columnsCount; j++)
                    {
                        cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                    }
                    rowsH[i, 0].rect = new Rectangle(0, i * cellH + colLabelH + colDemandH, rowLabelW, cellH);      //przepisanie wiersza,podazy
                    rowsSupply[i, 0].rect = new Rectangle(rowLabelW, i * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
                }

                panel1.Invalidate();
                if (rowAdded != null) rowAdded(this, EventArgs.Empty);      // powiadomienie o dodaniu wiersza
            }
        }

        
        /// <summary>
        /// Does nothing and raises no event when there is no table or the index is out of range.
        /// Selections are cleared before removal, because stored indices past the deleted column
        /// would shift.
        /// </summary>
        public void deleteColumn(int column)        // usunięcie kolumny
        {
            if (cells != null)                                                          // czy komurki istnieja
            {
                if (column >= 0 && column < cells.columnsCount)                         // kolumna jest w zasiegu
                {
                    selectCell(-1, -1);                                                 // odznaczenie elementów w tabeli
                    selectColumn(-1);
                    selectRow(-1);
                    selectColDemand(-1);
                    selectRowSupply(-1);
                    cells.removeColumn(column);                                         // usuniecie kolumny, komurek, labeli
                    colDemand.removeColumn(column);
                    columnH.removeColumn(column);
                    // Columns right of the removed one move one slot left. With the defaults, the
                    // former column 3 at x = 240 becomes column 2 at x = 200.
                    for(int i=0;i<cells.rowsCount;i++)                                  // przepisanie komurek
                        for (int j = 0; j < cells.columnsCount; j++)
                        {
                            cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                            columnH[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                            colDemand[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                        }

                    panel1.Invalidate();        // odswiezenie panelu
                    if (colDeleted != null) colDeleted(this, EventArgs.Empty);      //czy usunieta kolumna
                }
            }

        }

        /// <summary>
        /// The row counterpart of deleteColumn, with the same guards. It removes the matching row
        /// label and supply element so the row counts stay equal.
        /// </summary>
        public void deleteRow(int row)          // funkcja usunięcia wiersza
        {
            if (cells != null)                                          // czy tabela z komurkami istnieja
            {
                if (row >= 0 && row < cells.rowsCount)                  // czy wiersz dana znajduje sie w zakresie tabeli
                {
                    selectCell(-1, -1);                                 // odznaczenie elementów tabeli
                    selectColumn(-1);
                    selectRow(-1);
                    selectColDemand(-1);
                    selectRowSupply(-1);
                    cells.removeRow(row);                               // usuniecie wiersza
                    rowsH.removeRow(row);
                    rowsSupply.removeRow(row);
                    // Rows below the removed one move up one slot. With the defaults, the former
                    // row 2 at y = 160 becomes row 1 at y = 130.
                    for (int i = 0; i < cells.rowsCount; i++)           // przepisanie pozycji 
                    {
                        for (int j = 0; j < cells.columnsCount; j++)
                        {
                            cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                        }
                        rowsH[i, 0].rect = new Rectangle(0, i * cellH + colLabelH + colDemandH, rowLabelW, cellH);
                        rowsSupply[i, 0].rect = new Rectangle(rowLabelW, i * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
                    }
                    panel1.Invalidate();
                    if (rowDeleted != null) rowDeleted(this, EventArgs.Empty);          // czy wiersz usunieto
                }
            }
        }

        /// <summary>
        /// (-1, -1) only clears the cell selection. Any other pair first clears the other four
        /// kinds, then selects the cell if it is in range. An out-of-range pair, such as (0, -1)
        /// from the Left arrow at column 0, clears the others but keeps the current cell selected.
        /// </summary>
        public void selectCell(int i, int j)        // funkcja wybrania komurki
        {
            if (i == -1 && j == -1)                 // jeżeli i,j -1 , to znacyz odznaczamy selectedCell
            {
                if(selectedCell!=null)
                {
                    cells[selectedCell[0], selectedCell[1]].selected = false;
                    // Only the old cell's rectangle is invalidated, so the repaint is limited to
                    // that one element.
                    panel1.Invalidate(cells[selectedCell[0], selectedCell[1]].rect);
                    selectedCell = null;
                }              
            }
            else                //w przeciwnym razie wybieramy komurki 
            {
                   // odznaczamy wszystkie inne elementy tabeli
                selectRow(-1);
                // Each of these calls passes -1, which only clears and calls nothing else, so the
                // mutual calls between the select methods stop after one level.
                selectColumn(-1);
                selectColDemand(-1);
                selectRowSupply(-1);

                if (i >= 0 && i < cells.rowsCount && j >= 0 && j < cells.columnsCount)  // czy komurka znajduja w tabeli
                {
                    // The existing array is overwritten in place, so an array obtained earlier
                    // from SelectedCell follows the selection as it moves.
                    if (selectedCell != null)                       // czy istina selectedCell
                    {
                        cells[selectedCell[0], selectedCell[1]].selected = false;
                        panel1.Invalidate(cells[selectedCell[0], selectedCell[1]].rect);
                    }
                    else
                    {
                        selectedCell = new int[2];
                    }
                    selectedCell[0] = i;
                    selectedCell[1] = j;
                    cells[i, j].selected = true;
                    panel1.Invalidate(cells[i, j].rect);


                }
            }
        }

        /// <summary>
        /// Uses the same protocol as selectCell, for column labels. -1 clears; a valid index clears
        /// the other four kinds and selects; an invalid index only clears the others.
        /// </summary>
        public void selectColumn(int j)     // funkcja zaznaczenia kolumny
        {
            if (j == -1)                    // j -1  = odznaczamy kolumne
            {
                if (selectedColLabel != -1)
                {
                    columnH[0, selectedColLabel].selected = false;
                    panel1.Invalidate(columnH[0, selectedColLabel].rect);
                    selectedColLabel = -1;
                }
                   
            }
            else
            {
                // odznaczamy wszystkie inne elementy tabeli
                selectCell(-1, -1);
                selectRow(-1);
                selectRowSupply(-1);
                selectColDemand(-1);
                if (j < columnH.columnsCount && j >= 0)             // j znajduje sie tabeli
                {
                    if (selectedColLabel >= 0 && selectedColLabel < columnH.columnsCount)   // odznaczamy te kolumne ktore byla wczesniej zaznaczona
                    {
                        columnH[0, selectedColLabel].selected = false;
                        panel1.Invalidate(columnH[0, selectedColLabel].rect);
                    }
                    selectedColLabel = j;    // zaznaczamy kolumne
                    columnH[0, j].selected = true;
                    panel1.Invalidate(columnH[0, j].rect);
                }
            }
        }

        /// <summary>
        /// Uses the same protocol for row labels. Afterwards at most one row label is marked
        /// selected, and selectedRowLabel names it.
        /// </summary>
        public void selectRow(int i)                                    // zaznaczenie wiersza
        {
            if (i == -1)                                                // i = -1 odznaczamy wiersz
            {
                if (selectedRowLabel != -1)
                {
                    rowsH[selectedRowLabel, 0].selected = false;        
                    panel1.Invalidate(rowsH[selectedRowLabel, 0].rect);
                    selectedRowLabel = -1;
                }
            }
            else
            {
                // odznaczamy wszystkie inne elementy tabeli
                selectColumn(-1);
                selectCell(-1, -1);
                selectColDemand(-1);
                selectRowSupply(-1);
                if (i < rowsH.rowsCount && i >= 0)                      // wiersz znajduje sie w tabeli
                {
                    if (selectedRowLabel >= 0 && selectedRowLabel < rowsH.rowsCount)    // odznaczamy poprzednia decyzje 
                    {
                        rowsH[selectedRowLabel, 0].selected = false;
                        panel1.Invalidate(rowsH[selectedRowLabel, 0].rect);
                    }
                    selectedRowLabel = i;               // zaznaczamy wiersz
                    rowsH[i, 0].selected = true;
                    panel1.Invalidate(rowsH[i, 0].rect);
                }
            }
        }

        /// <summary>
        /// Uses the same protocol for supply elements. textBox1_KeyDown relies on selectedRowSupply
        /// to know where to commit editor text.
        /// </summary>
        public void selectRowSupply(int i)      // wybranie podazy
        {
            if (i == -1)                       // ta sama w/w mechanika
            {
                if (selectedRowSupply != -1)
                {
                    rowsSupply[selectedRowSupply, 0].selected = false;
                    panel1.Invalidate(rowsSupply[selectedRowSupply, 0].rect);
                    selectedRowSupply = -1;
                }
            }
            else
            {
                //( ODZNACZANIE)
                selectColumn(-1);
                selectRow(-1);
                selectCell(-1, -1);
                selectColDemand(-1);

                if (i < rowsSupply.rowsCount && i >= 0)
                {
                    if (selectedRowSupply >= 0 && selectedRowSupply < rowsSupply.rowsCount)
                    {
                        rowsSupply[selectedRowSupply, 0].selected = false;
                        panel1.Invalidate(rowsSupply[selectedRowSupply, 0].rect);
                    }
                    selectedRowSupply = i;
                    rowsSupply[i, 0].selected = true;
                    panel1.Invalidate(rowsSupply[i, 0].rect);
                }
            }
        }

        /// <summary>
        /// Uses the same protocol for demand elements. textBox1_KeyDown relies on selectedColDemand
        /// to know where to commit editor text.
        /// </summary>
        public void selectColDemand(int j)          // wybranie popytu
        {
             
            if (j == -1)                            // ta sama w/w mechanika
            {
                if (selectedColDemand != -1)
                {
                    colDemand[0, selectedColDemand].selected = false;
                    panel1.Invalidate(colDemand[0, selectedColDemand].rect);
                    selectedColDemand = -1;
                }
                    
            }
            else
            {
                //( ODZNACZANIE)
                selectCell(-1, -1);
                selectColumn(-1);
                selectRow(-1);
                selectRowSupply(-1);

                if (j < colDemand.columnsCount && j >= 0)
                {
                    if (selectedColDemand >= 0 && selectedColDemand < colDemand.columnsCount)
                    {
                        colDemand[0, selectedColDemand].selected = false;
                        panel1.Invalidate(colDemand[0, selectedColDemand].rect);
                    }
                    selectedColDemand = j;
                    colDemand[0, j].selected = true;
                    panel1.Invalidate(colDemand[0, j].rect);

                }
            }
        }



        /// <summary>
        /// Returns the internal array itself, not a copy: null when no cell is selected, otherwise
        /// [row, column].
        /// </summary>
        public int[] SelectedCell    // te i,j komurki ktorego zostalo wybrane 
        {
            get
            {
                return selectedCell;
            }
        }


        /// <summary>
        /// The steps run in this order: the range and allowEdit check; cellValueChanging, which may
        /// cancel or replace the text through args.ValueString; the digit check on the possibly
        /// replaced text; then storing, repaint and cellValueChanged. A refused, cancelled or
        /// non-numeric value leaves the cell unchanged and raises no cellValueChanged.
        /// allowToEditCells is not read here.
        /// </summary>
        public void setCellValue(int i, int j, string v)        // ustawia wartosc w komurce i,j
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && j >= 0 && j < cells.columnsCount)
                {
                    
                        if (cells[i, j].allowEdit)
                        {
                            bool cancel = false;
                            if (cellValueChanging != null)                          // czy wywolana funkcja cellValueChanging
                            {
                                // Handlers see the proposed text before the digit check, so text
                                // they accept can still be dropped below when enforceDigit is on.
                                CellEventArgsIng args = new CellEventArgsIng(i, j, v);
                                cellValueChanging(this, args);
                                cancel = args.Cancel;
                                v = args.ValueString;
                            }
                            if (!cancel)
                            {
                                if (enforceDigit)                               //czy to wartosc liczbowa      
                                {
                                    double res;
                                    // Example with enforceDigit on: "abc" returns here with no
                                    // change and no event. Parsing uses the current culture, so
                                    // that culture decides which decimal separator is accepted.
                                    if (!double.TryParse(v, out res)) return;
                                }
                                cells[i, j].value = v;
                                panel1.Invalidate(cells[i, j].rect);
                                if (cellValueChanged != null)                   // czy wywolana funkcja cellValueChanged
                                {
                                    CellEventArgs args = new CellEventArgs(i, j);
                                    cellValueChanged(this, args);
                                }
                            }
                    }                   
                }
            }
        }

        /// <summary>
        /// Returns null both when there is no table and when the indices are out of range. The
        /// cell's own value is returned as stored, including the null that toolStripMenuItem4
        /// writes.
        /// </summary>
        public string getCellValue(int i, int j)        // funkcja pobierania wartosci komurki
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && j >= 0 && j < cells.columnsCount)
                {
                    return cells[i, j].value;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks the label's allowEdit but not enforceDigit. It raises colValueChanged with
        /// EventArgs.Empty, so a listener learns that some column value changed but not which one.
        /// </summary>
        public void setColValue(int j, string v)        // funkcja ustawia wartosc kolumny j
        {
            if (cells != null)
            {                
                if (j >= 0 && j < cells.columnsCount && columnH[0, j].allowEdit)
                {
                    columnH[0, j].value = v;
                    panel1.Invalidate(columnH[0, j].rect);
                    if (colValueChanged != null) colValueChanged(this, EventArgs.Empty);    //czy wywolana funkcja  colValueChanged
                }
            }
        }

        /// <summary>
        /// Checks the range against cells.columnsCount, which always equals columnH's count because
        /// every column operation changes both.
        /// </summary>
        public string getColValue(int j)                // funkcja pobiera wartosc kolumny j
        {
            if (cells != null)
            {
                if (j >= 0 && j < cells.columnsCount)
                {
                    return  columnH[0, j].value;
                }
            }
            return null;
        }

        /// <summary>
        /// The row-label counterpart of setColValue: it checks allowEdit, skips the digit check and
        /// raises rowValueChanged with no index.
        /// </summary>
        public void setRowValue(int i, string v)        // funkcja ustawia wiersz i
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && rowsH[i, 0].allowEdit)
                {
                    rowsH[i, 0].value = v;
                    panel1.Invalidate(rowsH[i, 0].rect);
                    if (rowValueChanged != null) rowValueChanged(this, EventArgs.Empty);    // czy wywolana funkcja rowValueChanged
                }
            }
        }

        public string getRowValue(int i)            // funkcja pobiera wartosc wiersza i
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount)
                {
                    return rowsH[i, 0].value;
                }
            }
            return null;
        }

        /// <summary>
        /// Does not check the element's allowEdit. It applies the digit check and raises the same
        /// colValueChanged that column-label changes raise.
        /// </summary>
        public void setColDemandValue(int j, string v)  // funkcja ustawia wartosc popytu j-tej kolumny
        {
            if (cells != null)
            {
                if (j >= 0 && j < cells.columnsCount)
                {
                    if (enforceDigit)                                               // wymuszenie cyfry
                    {
                        double res;
                        if (!double.TryParse(v, out res)) return;
                    }
                    colDemand[0, j].value = v;
                    panel1.Invalidate(colDemand[0,j].rect);
                    if (colValueChanged != null) colValueChanged(this, EventArgs.Empty);    // czy wywolana funkcja colValueChanged
                }
            }
        }
        public string getColDemandValue(int j)     //funkcja pobierajaca wartosc popytu j
        {
            if (cells != null)
            {
                if (j >= 0 && j < cells.columnsCount)
                {
                    return colDemand[0,j].value;
                }
            }
            return null;
        }
        /// <summary>
        /// Does not check the element's allowEdit. It applies the digit check and raises the same
        /// rowValueChanged that row-label changes raise.
        /// </summary>
        public void setRowSupplyValue(int i, string v) // funkcja ustawiajaca wartosc podazy i-tego wiersza
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount)
                {
                    if (enforceDigit)
                    {
                        double res;
                        if (!double.TryParse(v, out res)) return;
                    }
                    rowsSupply[i, 0].value = v;
                    panel1.Invalidate(rowsSupply[i, 0].rect);
                    if (rowValueChanged != null) rowValueChanged(this, EventArgs.Empty);    // czy wywolana rowValueChanged
                }
            }
        }
        public string getRowSupplyValue(int i)      // funkcja pobierajaca wartosc podazy wiersza i
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount)
                {
                    return rowsSupply[i, 0].value;
                }
            }
            return null;
        }

        /// <summary>
        /// Only stores the text. Painting uses value alone, and no repaint or event follows this
        /// call.
        /// </summary>
        public void setCellFormula(int i, int j, string f)          // funkcja ustawia formułe komurki o wartosci i,j 
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && j >= 0 & j < cells.columnsCount)
                {
                    cells[i, j].formula = f;
                    
                }
            }
        }

        public string getCellFormula(int i, int j)     // funkcja pobierajaca formuła komurki o wartoscja  i,j
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && j >= 0 & j < cells.columnsCount)
                {
                    return cells[i, j].formula;
                }
            }
            return null;
        }

        /// <summary>
        /// Coordinates use the pointToCell codes: i = -1 is column label j, i = -2 is demand j, j =
        /// -1 is row label i, and j = -2 is supply i. Example: setCellColor(-2, 0, Color.Yellow)
        /// colors demand element 0. No repaint is requested, so the color shows at the next paint
        /// of that area.
        /// </summary>
        public void setCellColor(int i, int j, System.Drawing.Color col)    // funkcja koloru komurki o id  i,j
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && j >= 0 && j < cells.columnsCount)  //ustawienie koloru komurki
                    cells[i, j].color = col;
                if (i == -1 && j >= 0 && j < cells.columnsCount)                        // ustawienie koloru labela / kolumny
                    columnH[0, j].color = col;
                if (i == -2 && j >= 0 && j < cells.columnsCount)                        // ustawienie koloru labela /popytu
                    colDemand[0, j].color = col;
                if (j == -1 && i >= 0 && i < cells.rowsCount)                           // ustawienie koloru labela / wiersza
                    rowsH[i, 0].color = col;
                if (j == -2 && i >= 0 && i < cells.rowsCount)                           // ustawienie koloru labela / podazy
                    rowsSupply[i, 0].color = col;
            }
        }

        /// <summary>
        /// Uses the same coordinate codes as setCellColor. The double-click editor honors the flag
        /// for every kind, and setCellValue, setColValue and setRowValue refuse locked elements.
        /// drawCell paints a locked cell in ColorCellNoEdit.
        /// </summary>
        public void setAllowCellEdit(int i, int j, bool allow)  // funkcja mozliwosci edycji danego pola
        {                                                       // tak samo w / w mechanika
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && j >= 0 && j < cells.columnsCount)
                    cells[i, j].allowEdit = allow;
                if (i == -1 && j >= 0 && j < cells.columnsCount)
                    columnH[0, j].allowEdit = allow;
                if (i == -2 && j >= 0 && j < cells.columnsCount)
                    colDemand[0, j].allowEdit = allow;
                if (j == -1 && i >= 0 && i < cells.rowsCount)
                    rowsH[i, 0].allowEdit = allow;
                if (j == -2 && i >= 0 && i < cells.rowsCount)
                    rowsSupply[i, 0].allowEdit = allow;
            }
        }

        /// <summary>
        /// Stores the list reference on the cell. Nothing else in this class reads it.
        /// </summary>
        public void setCellList(int i, int j, List<string[]> l) // funkcja ustawiajaca liste komurki o id i,j
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && j >= 0 && j < cells.columnsCount)
                    cells[i, j].List = l;
            }
        }

        public List<string[]> getCellList(int i, int j)     // funkcja pobierajaca liste komurki o id i,j 
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount && j >= 0 && j < cells.columnsCount)
                    return cells[i, j].List;
            }
            return null;
        }

        /// <summary>
        /// Stores the sbyte on the supply element. This class neither draws nor checks it.
        /// </summary>
        public void setRowSupplyRelation(int i, sbyte rel)  // ustawienie zaleznosci do wiersza podazy i-tego
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount)
                {
                    rowsSupply[i, 0].relation = rel;
                }
            }
        }
        /// <summary>
        /// Returns -127 when there is no table or the index is out of range.
        /// </summary>
        public sbyte getRowSupplyRelation(int i)           // pobieranie wartosci zaleznosci do wiersza podazy i-tego 
        {
            if (cells != null)
            {
                if (i >= 0 && i < cells.rowsCount)
                {
                    return rowsSupply[i, 0].relation;
                }
            }
            return -127;
        }

        /// <summary>
        /// Stores the sbyte on the demand element of column j. Nothing here draws or checks it.
        /// </summary>
        public void setColDemandRelation(int j, sbyte rel)  // tak w/w
        {
            if (cells != null)
            {
                if (j >= 0 && j < cells.columnsCount)
                {
                    colDemand[0, j].relation = rel;
                }
            }
        }

        public sbyte getColDemandRelation(int j)            // ---||---
        {
            if (cells != null)
            {
                if (j >= 0 && j < cells.columnsCount)
                {
                    return colDemand[0,j].relation;
                }
            }
            return -127;
        }

        /// <summary>
        /// Write-only. Setting Color.Transparent returns drawing to each demand element's own
        /// color.
        /// </summary>
        public Color ColDemandColor {set { colDemandColor = value;}}    // ustawia kolor colDemand'a

        public Color RowSupplyColor {set { rowSupplyColor = value; }}   // ustawia kolor rowSupply'a

        /// <summary>
        /// Returns 0 before createTable. The size setters loop on this and RowsCount, so they can
        /// run before a table exists.
        /// </summary>
        public int ColumnsCount // liczy ile jest kolumn
        {
            get { if (cells != null) return cells.columnsCount; return 0; }
        }

        public int RowsCount
        {
            get { if (cells != null) return cells.rowsCount; return 0; }
        }
       

        /// <summary>
        /// Setting it to true opens the paint gate and invalidates panel1 for a full repaint.
        /// Setting it to false makes later paints draw nothing.
        /// </summary>
        public bool Refresh_ // wlacza rysowanie tabeli
        {
            get { return refreshing; } set { if (value) { refreshing = true; panel1.Invalidate(); } else refreshing = false; }
        }

        /// <summary>
        /// Counts cells whose value is neither null nor empty. Example: a 2×3 table with one null
        /// and one "" value gives 6 - 2 = 4. Returns 0 without a table.
        /// </summary>
        public int FiledFields  // ile wypelnionych komurki
        {
            get
            {
                if (cells != null)
                {
                    int sum = 0;
                    for (int i = 0; i < cells.rowsCount; i++)
                        for (int j = 0; j < cells.columnsCount; j++)
                        {
                            if (cells[i, j].value == null)
                                sum++;
                            else
                                if (cells[i, j].value == "")
                                    sum++;
                        }
                    return cells.columnsCount * cells.rowsCount - sum;
                }
                return 0;
            }
        }

        /// <summary>
        /// Write-only. Values of zero or less are ignored. A change moves every row below the
        /// first, so all rectangles are rebuilt.
        /// </summary>
        public int CellHeight   // rozmiar wysokosci komurek
        { 
            set 
            {
                if (value > 0)
                {
                    cellH = value;
                    // RowsCount and ColumnsCount return 0 without a table, so before createTable
                    // only cellH is stored, and createTable uses it later.
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru komurek
                        for (int j = 0; j < ColumnsCount; j++)
                        {
                            cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                            columnH[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                            colDemand[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                        }
                    // Row labels and supply elements take their y and height from cellH. Example
                    // with cellH 20: row 2's label lands at y = 2*20 + 100 = 140.
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru labeli
                    {
                        rowsH[i, 0].rect = new Rectangle(0, i * cellH + colLabelH + colDemandH, rowLabelW, cellH);
                        rowsSupply[i, 0].rect = new Rectangle(rowLabelW, i * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
                    }
                    panel1.Invalidate();
                }
            } 
        }

        /// <summary>
        /// Write-only; zero or less is ignored. Example with cellW 50: column 2 moves to x = 2*50 +
        /// 120 = 220, and the column labels and demand elements narrow or widen with it.
        /// </summary>
        public int CellWidth        // rozmiar szerokosci komurek
        {
            set 
            {
                if (value > 0)
                {
                    cellW = value;
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru komurek
                        for (int j = 0; j < ColumnsCount; j++)
                        {
                            cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                            columnH[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                            colDemand[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                        }
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru labeli
                    {
                        rowsH[i, 0].rect = new Rectangle(0, i * cellH + colLabelH + colDemandH, rowLabelW, cellH);
                        rowsSupply[i, 0].rect = new Rectangle(rowLabelW, i * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
                    }
                    panel1.Invalidate();

                }
            }
         }

        /// <summary>
        /// Write-only; zero or less is ignored. Changing the label band height shifts the demand
        /// strip and everything below it. Example: ColHeight 90 puts grid row 0 at y = 90 + 30 =
        /// 120.
        /// </summary>
        public int ColHeight        // rozmiar wysokosci kolumn
        { 
            set 
            {
                if (value > 0)
                {
                    colLabelH = value;
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru komurek
                        for (int j = 0; j < ColumnsCount; j++)
                        {
                            cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                            columnH[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                            colDemand[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                        }
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru labeli
                    {
                        rowsH[i, 0].rect = new Rectangle(0, i * cellH + colLabelH + colDemandH, rowLabelW, cellH);
                        rowsSupply[i, 0].rect = new Rectangle(rowLabelW, i * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
                    }
                    panel1.Invalidate();
                }
            } 
        }

        /// <summary>
        /// Write-only; zero or less is ignored. Example: RowWidth 100 moves the supply strip to x =
        /// 100 and the first grid column to x = 150.
        /// </summary>
        public int RowWidth         // rozmiar szerokosci wierszy
        { 
            set
            {
                if (value > 0)
                {
                    rowLabelW = value;
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru komurek
                        for (int j = 0; j < ColumnsCount; j++)
                        {
                            cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                            columnH[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                            colDemand[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                        }
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru labeli
                    {
                        rowsH[i, 0].rect = new Rectangle(0, i * cellH + colLabelH + colDemandH, rowLabelW, cellH);
                        rowsSupply[i, 0].rect = new Rectangle(rowLabelW, i * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
                    }

                    panel1.Invalidate(); 
                
                }
            }
        }


        /// <summary>
        /// Write-only; zero or less is ignored. It shifts every grid row and row label down by the
        /// change in strip height.
        /// </summary>
        public int ColDemandHeight  // rozmiar wysokosci popytow
        { 
            set
            {
                if (value > 0)
                {
                    colDemandH = value;
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru komurek
                        for (int j = 0; j < ColumnsCount; j++)
                        {
                            cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                            columnH[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                            colDemand[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                        }
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru labeli
                    {
                        rowsH[i, 0].rect = new Rectangle(0, i * cellH + colLabelH + colDemandH, rowLabelW, cellH);
                        rowsSupply[i, 0].rect = new Rectangle(rowLabelW, i * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
                    }

                    panel1.Invalidate();
                
                }
            }
        }

        /// <summary>
        /// Write-only; zero or less is ignored. It shifts every grid column, column label and
        /// demand element right by the change in strip width.
        /// </summary>
        public int RowSupplyWidth   //rozmiar szerokosci podazy
        { 
            set
            {
                if (value > 0)
                {
                    rowSupplyW = value;
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru komurek
                        for (int j = 0; j < ColumnsCount; j++)
                        {
                            cells[i, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, i * cellH + colLabelH + colDemandH, cellW, cellH);
                            columnH[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, 0, cellW, colLabelH);
                            colDemand[0, j].rect = new Rectangle(j * cellW + rowLabelW + rowSupplyW, colLabelH, cellW, colDemandH);
                        }
                    for (int i = 0; i < RowsCount; i++) // przypisanie rozmiaru labeli
                    {
                        rowsH[i, 0].rect = new Rectangle(0, i * cellH + colLabelH + colDemandH, rowLabelW, cellH);
                        rowsSupply[i, 0].rect = new Rectangle(rowLabelW, i * cellH + colLabelH + colDemandH, rowSupplyW, cellH);
                    }

                    panel1.Invalidate();
                
                }
            }
        }
        
        /// <summary>
        /// Applies to setCellValue, setColDemandValue and setRowSupplyValue, and through them to
        /// editor commits. Values already stored are not rechecked.
        /// </summary>
        public bool CellEnforceDigit { get { return enforceDigit; } set { enforceDigit = value; } }

        /// <summary>
        /// Read by the double-click editor, the context menu and the Enter key in
        /// button1_PreviewKeyDown. setCellValue does not read it.
        /// </summary>
        public bool AllowToEditCells        // zabronienia / pozwolenia edycji komorek
        {
            get { return allowToEditCells; } set { allowToEditCells = value; }
        }

        public bool AllowToEditRows         // zabronienia / pozwolenia edycji wiersza
        {
            get { return allowToEditRows; } set { allowToEditRows = value; }
        }

        public bool AllowToEditColumns      // zabronienia / pozwolenia edycji kolumny
        {
            get { return allowToEditColumns; } set { allowToEditColumns = value; }
        }
        /// <summary>
        /// Read by the double-click editor and the context menu. setRowSupplyValue does not read
        /// it.
        /// </summary>
        public bool AllowToEditRowsSuplly   // zabronienia / pozwolenia edycji podazy
        {
            get { return allowToEditRowsSuplly; } set { allowToEditRowsSuplly = value; }
        }
        public bool AllowToEditColDemand    // zabronienia / pozwolenia edycji popytu
        {
            get { return allowToEditColDemand; } set { allowToEditColDemand = value; }
        }
        /// <summary>
        /// Decides only whether the context menu offers its two add-row items. addRow and addRowBef
        /// themselves do not read it.
        /// </summary>
        public bool AllowToAddRows          // zabronienia / pozwolenia dodawania wiersza
        {
            get { return allowToAddRows; } set { allowToAddRows = value; }
        }
        public bool AllowToAddColumns       // zabronienia / pozwolenia dodawania kolumny
        {
            get { return allowToAddColumns; } set { allowToAddColumns = value; }
        }
        /// <summary>
        /// Decides only whether the context menu offers the delete-row item. deleteRow does not
        /// read it.
        /// </summary>
        public bool AllowToDeleteRows       // zabronienia / pozwolenia usuwania wiersza
        {
            get { return allowToDeleteRows; } set { allowToDeleteRows = value; }
        }
        public bool AllowToDeleteColumns    // zabronienia / pozwolenia usunwania kolumny
        {
            get { return allowToDeleteColumns; } set { allowToDeleteColumns = value; }
        }

        #region eventy
        /// <summary>
        /// The args carry the row and column of the changed cell, as built by setCellValue.
        /// </summary>
        public delegate void CellEventHandler(object sender, CellEventArgs args);               // zmiana wartosci w komurce    
        /// <summary>
        /// The args carry the row, column and proposed text. setCellValue reads back Cancel and
        /// ValueString after the handlers have run.
        /// </summary>
        public delegate void CellEventIngHandler(object sender, CellEventArgsIng args);         // zmiana wartosci w komurce (przed zapisem)

        public event CellEventHandler cellValueChanged;         // event    
        public event CellEventIngHandler cellValueChanging;     // event

        public event EventHandler colAdded;                     // event dodawania kolumny
        public event EventHandler colDeleted;                   // event usuwania kolumny

        /// <summary>
        /// Raised by setColValue and by setColDemandValue, in both cases with EventArgs.Empty.
        /// </summary>
        public event EventHandler colValueChanged;              // event zmiany wartosci kolumny
        /// <summary>
        /// Raised by setRowValue and by setRowSupplyValue, in both cases with EventArgs.Empty.
        /// </summary>
        public event EventHandler rowValueChanged;              // event zmiany wartosci wiersza

        public event EventHandler rowAdded;                     // event dodawania wiersza
        public event EventHandler rowDeleted;                   // event usunie tcia wiersza

        public event EventHandler tableCreated;                 // event tworzenia tabeli
        #endregion

        #region zdarzenia
        /// <summary>
        /// Draws only the elements whose rectangles meet the clip rectangle, so the single-element
        /// Invalidate(rect) calls elsewhere repaint just that element. Once refreshing is true, a
        /// table must exist.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)  // malowanie wszytskich komurek
        {
            Graphics gc = e.Graphics;
            if (refreshing)
            {
                // Resizing panel1 on each paint keeps it exactly as large as the table. panel1
                // sits inside the auto-scrolling panel2, which shows scrollbars when the table is
                // larger than the visible area.
                setPanelSize();         // ustawienie panelu rozmiaru
                for (int i = 0; i < cells.rowsCount; i++)           // malowawnie komurek
                {
                    for (int j = 0; j < cells.columnsCount; j++)
                    {
                        if (cells[i, j].rect.IntersectsWith(e.ClipRectangle)) drawCell(i, j, gc);
                        // Column labels and demand elements are tested inside the row loop, so
                        // each is visited once per grid row.
                        if (columnH[0, j].rect.IntersectsWith(e.ClipRectangle)) drawColumnH(0, j, gc);
                        if (colDemand[0, j].rect.IntersectsWith(e.ClipRectangle)) drawColDemand(0, j, gc);
                    }
                    if (rowsH[i, 0].rect.IntersectsWith(e.ClipRectangle)) drawRowH(i, 0, gc);
                    if (rowsSupply[i, 0].rect.IntersectsWith(e.ClipRectangle)) drawRowSupply(i, 0, gc);
                }
                // The top-left corner block, rowLabelW + rowSupplyW wide and colLabelH +
                // colDemandH high (120 × 100 with the defaults), gets only an outline; pointToCell
                // returns null there.
                Rectangle r = new Rectangle();  // pusty labelnad tablica
                r.X = 0;
                r.Y = 0;
                r.Width = rowLabelW + rowSupplyW;
                r.Height = colLabelH + colDemandH;
                gc.DrawRectangle(Pens.Black, r);
            }
            gc.Dispose();
        }
        #endregion

        #region rysowanie
        /// <summary>
        /// The extra pixel fits the right and bottom border lines, because DrawRectangle on a
        /// 40-pixel-wide rectangle also covers the pixel at x + 40. Example with the defaults, 3
        /// columns and 2 rows: 3*40 + 1 + 120 = 241 by 2*30 + 1 + 100 = 161.
        /// </summary>
        private void setPanelSize()     // ustawienie rozmiaru panelu
        {         
            panel1.Size = new Size(cells.columnsCount * cellW + 1 + rowLabelW + rowSupplyW, cells.rowsCount * cellH + 1 + colLabelH + colDemandH);
        }

        private void TableControl_Load(object sender, EventArgs e)  // na ladowaniu
        {

        }

        /// <summary>
        /// Returns [row, column] codes: a grid cell gives two indices of 0 or more; a column label
        /// gives [-1, column], a demand element [-2, column], a row label [row, -1] and a supply
        /// element [row, -2]. The corner block, points outside the table and points on some border
        /// lines give null. The checks run in order, and a later match overwrites an earlier one.
        /// </summary>
        private int[] pointToCell(Point p)      // konwertowanie poszczegolnych zmiennych przy myszce na wartosci i,j komurek
        {
            // -3 marks an unresolved coordinate; if either is still -3 at the end, the result is
            // null.
            int[] id = new int[2];
            id[0] = -3;
            id[1] = -3;
            // The bounds are strict, and an offset that is an exact multiple of cellW lies on a
            // border line and stays unresolved. Example with the defaults: x 205 gives 85 % 40 =
            // 5, so column 85/40 = 2; x 200 gives 80 % 40 = 0, so no column.
            if (p.X > rowLabelW + rowSupplyW && p.X < rowLabelW + rowSupplyW + cells.columnsCount * cellW && (p.X - rowLabelW - rowSupplyW) % cellW != 0)
            {
                id[1] = (p.X - rowLabelW - rowSupplyW) / cellW;
            }
            // Example with the defaults: y 145 gives 45 % 30 = 15, so row 45/30 = 1. The point
            // (205, 145) therefore maps to [1, 2].
            if (p.Y > colLabelH + colDemandH && p.Y < colLabelH + colDemandH + cells.rowsCount * cellH && (p.Y - colLabelH - colDemandH) % cellH != 0)
            {
                id[0] = (p.Y - colLabelH - colDemandH) / cellH;
            }
            // The label-band checks do not exclude border lines. A point on the line at x = 200
            // resolves to column (200 - 120)/40 = 2, the label to the right of the line.
            if (p.Y > 0 && p.Y < colLabelH && p.X > rowLabelW + rowSupplyW && p.X < rowLabelW + rowSupplyW + cells.columnsCount * cellW)
            {
                id[0] = -1;
                id[1] = (p.X - rowLabelW - rowSupplyW) / cellW;

            }
            // Example with the defaults: (30, 145) lies in the row-label band, x between 0 and 70
            // exclusive, and maps to [1, -1].
            if (p.X > 0 && p.X < rowLabelW && p.Y > colLabelH + colDemandH && p.Y < colLabelH + colDemandH + cells.rowsCount * cellH)
            {
                id[1] = -1;
                id[0] = (p.Y - colLabelH - colDemandH) / cellH;
            }

            // The demand strip spans y from 70 to 100, exclusive, with the defaults, so (205, 85)
            // maps to [-2, 2].
            if (p.Y > colLabelH && p.Y < colLabelH + colDemandH && p.X > rowLabelW + rowSupplyW && p.X < rowLabelW + rowSupplyW + cells.columnsCount * cellW && (p.X - rowLabelW - rowSupplyW) % cellW != 0)
            {
                id[0] = -2;
                id[1] = (p.X - rowLabelW - rowSupplyW) / cellW;
            }
            // The supply strip spans x from 70 to 120, exclusive, with the defaults, so (90, 145)
            // maps to [1, -2].
            if (p.X > rowLabelW && p.X < rowLabelW + rowSupplyW && p.Y > colLabelH + colDemandH && p.Y < colLabelH + colDemandH + cells.rowsCount * cellH && (p.Y - colLabelH - colDemandH) % cellH != 0)
            {
                id[1] = -2;
                id[0] = (p.Y - colLabelH - colDemandH) / cellH;
            }
            if (id[0] == -3 || id[1] == -3) return null;

            return id;
        }

        /// <summary>
        /// Focuses button1 first so arrow keys reach it. Then it clears the row, column and cell
        /// selection and hides the editor without committing; the next double-click overwrites any
        /// text left there. A click on a label code such as [-1, 2] reaches selectCell's selecting
        /// branch, which clears the demand and supply selection and selects nothing.
        /// </summary>
        private void panel1_MouseClick(object sender, MouseEventArgs e)         // kilkniecie pojedyncze myszy
        {
            Focus();
            selectRow(-1);
            selectColumn(-1);
            selectCell(-1, -1);
            textBox1.Hide();
            Point p = new Point(e.X, e.Y);
            int[] id = pointToCell(p);
            if (id != null)
            {
                selectCell(id[0], id[1]);

               
            }
           
        }

        /// <summary>
        /// Draws in layers: a black outline on rect, a fill inset by 1 pixel, text inset by 3, and
        /// for a selected cell a CadetBlue outline inset by 2. Example rect (120, 100, 40, 30):
        /// fill (121, 101, 38, 28), text (123, 103, 34, 24), highlight (122, 102, 36, 26).
        /// </summary>
        private void drawCell(int i, int j, Graphics gc)        // malowanie komurki
        {
            Font f = new Font("Arial", 8);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // Locked cells use ColorCellNoEdit, which starts as Transparent, so until it is set a
            // locked cell gets a fill that leaves the background visible.
            Color b;
            if (!cells[i, j].allowEdit) b = ColorCellNoEdit;
            else b = cells[i, j].color;

            Brush bg = new SolidBrush(b);
            Brush textColor = new SolidBrush(Color.Black);
            if (i < cells.rowsCount && j < cells.columnsCount)
            {
                gc.DrawRectangle(Pens.Black, cells[i, j].rect);
                if (!cells[i, j].selected)
                {
                    Rectangle rec = cells[i, j].rect;
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);
                    rec = cells[i, j].rect;
                    rec.X += 3;
                    rec.Y += 3;
                    rec.Width -= 6;
                    rec.Height -= 6;
                    gc.DrawString(cells[i, j].value, f, textColor, rec, stringFormat);
                }
                else
                {
                    Rectangle rec = cells[i, j].rect;
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);
                    rec = cells[i, j].rect;
                    rec.X += 3;
                    rec.Y += 3;
                    rec.Width -= 6;
                    rec.Height -= 6;
                    gc.DrawString(cells[i, j].value, f, textColor, rec, stringFormat);
                   rec = cells[i, j].rect;
                    rec.X+=2;
                    rec.Y+=2;
                    rec.Width -=4;
                    rec.Height -=4;
                    gc.DrawRectangle(Pens.CadetBlue, rec);

                }
            }
            // The font, brushes and StringFormat are created on every call and released here;
            // drawCell runs once per visible cell on each paint.
            bg.Dispose();
            textColor.Dispose();
            f.Dispose();
            stringFormat.Dispose();
        }

        /// <summary>
        /// Draws the same outline and fill as drawCell, but the text is vertical and inset by 3
        /// horizontally and 5 vertically. A selected label is marked by a 3-pixel band at the top,
        /// filled with the `red` brush. Example rect (120, 0, 40, 70): text (123, 5, 34, 60), band
        /// (121, 1, 38, 3).
        /// </summary>
        private void drawColumnH(int i, int j, Graphics gc)     // malowanie labela kolumn
        {
            Font f = new Font("Arial", 8);                  // strukturu
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // Vertical text lets a label use the 70-pixel height of the band instead of the
            // 40-pixel column width.
            stringFormat.FormatFlags = StringFormatFlags.DirectionVertical; //kolumny wyswieltone w pionie, a nie poziomie
            Brush bg = new SolidBrush(columnH[0, j].color);     // mazki
            Brush textColor = new SolidBrush(Color.Black);      
            Brush red = new SolidBrush(Color.FromArgb(0, 64, 128));
            if (i == 0 && j < columnH.columnsCount && j >= 0)       // czy id komurki jest w panelu, i czy komurka jest nareytwiana
            {
                gc.DrawRectangle(Pens.Black, columnH[i, j].rect);   // ramka
                if (!columnH[i, j].selected)        // nie wybrana
                {
                    Rectangle rec = columnH[i, j].rect;     // rozmiar kolumny
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);              // kolor kolumny
                    rec = columnH[i, j].rect;
                    rec.X += 3;
                    rec.Y += 5;
                    rec.Width -= 6;
                    rec.Height -= 10;
                    gc.DrawString(columnH[i, j].value, f, textColor, rec, stringFormat);    // wyswietlenie tekstu
                }
                else            // jezeli wybrana kolumna
                {
                    
                    Rectangle rec = columnH[i, j].rect;     // malowanie
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);
                    rec = columnH[i, j].rect;
                    rec.X += 3;
                    rec.Y += 5;
                    rec.Width -= 6;
                    rec.Height -= 10;
                    gc.DrawString(columnH[i, j].value, f, textColor, rec, stringFormat);
                    rec = columnH[i, j].rect;
                    rec.X += 1;
                    rec.Y += 1;
                    rec.Width -= 2;
                    rec.Height = 3;
                    gc.FillRectangle(red, rec);
                }
            }
            bg.Dispose();
            textColor.Dispose();
            f.Dispose();
            stringFormat.Dispose();
            red.Dispose();
        }

        /// <summary>
        /// Text is horizontal here. The selection band is inset by 2 horizontally and 3 from the
        /// top. Example rect (0, 100, 70, 30): text (3, 105, 64, 20), band (2, 103, 66, 3).
        /// </summary>
        private void drawRowH(int i, int j, Graphics gc)            //malowanie wiersza labela
        {
            Font f = new Font("Arial", 8);                      // struktura
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            Brush bg = new SolidBrush(rowsH[i, 0].color);       // struktury malowania
            Brush textColor = new SolidBrush(Color.Black);
            Brush red = new SolidBrush(Color.FromArgb(0, 64, 128));
            if (j == 0 && i >= 0 && i < rowsH.rowsCount)        // czy rzad jest w panelu , i czy sam rzad istnieje
            {
                gc.DrawRectangle(Pens.Black, rowsH[i, j].rect);  // ramka
                if (!rowsH[i, j].selected)          // wiersz nie wybrany
                {
                    Rectangle rec = rowsH[i, j].rect;       // rozmiar
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);              // kolor wiersza
                    rec = rowsH[i, j].rect;
                    rec.X += 3;
                    rec.Y += 5;
                    rec.Width -= 6;
                    rec.Height -= 10;
                    gc.DrawString(rowsH[i, j].value, f, textColor, rec, stringFormat);  // wypisanie zawrtosci
                }
                else    //wiersz wybrany
                {
                    Rectangle rec = rowsH[i, j].rect;       // rozmiar
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);              // kolor wiersza
                    rec = rowsH[i, j].rect;
                    rec.X += 3;
                    rec.Y += 5;
                    rec.Width -= 6;
                    rec.Height -= 10;
                    gc.DrawString(rowsH[i, j].value, f, textColor, rec, stringFormat);  // wypisanie zawrtosci
                    rec = rowsH[i, j].rect;
                    rec.X += 2;
                    rec.Y += 3;
                    rec.Width -= 4;
                    rec.Height = 3;
                    gc.FillRectangle(red, rec);
                }
            }
            bg.Dispose();
            textColor.Dispose();
            f.Dispose();
            stringFormat.Dispose();
            red.Dispose();
        }

        /// <summary>
        /// The fill is the element's own color unless colDemandColor is set to something other than
        /// Transparent, which then applies to every demand element. A selected element gets the
        /// same top band as a column label.
        /// </summary>
        private void drawColDemand(int i, int j, Graphics gc)       // rysowanie popytu
        {
            Font f = new Font("Arial", 8);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            Brush bg;
            if (colDemandColor == Color.Transparent) // czy kolor jest przezroczysty
                bg = new SolidBrush(colDemand[0, j].color);
            else
                bg = new SolidBrush(colDemandColor);    // przypisanie koloru
            Brush textColor = new SolidBrush(Color.Black);
            Brush red = new SolidBrush(Color.FromArgb(0, 64, 128));
            if (i == 0 && j < colDemand.columnsCount && j >= 0) // czy komurka istnieje
            {
                gc.DrawRectangle(Pens.Black, colDemand[0, j].rect); //ramka
                if (!colDemand[i, j].selected)                  // nie wybrana
                {
                    Rectangle rec = colDemand[0, j].rect;       // rozmiar
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);                  // ustawienienie koloru
                    rec = colDemand[0, j].rect;
                    rec.X += 3;
                    rec.Y += 5;
                    rec.Width -= 6;
                    rec.Height -= 10;
                    gc.DrawString(colDemand[0, j].value, f, textColor, rec, stringFormat); // ustawia tekst
                }
                else                    // wybrana komurka
                {
                    Rectangle rec = colDemand[0, j].rect;           // malowanie
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);
                    rec = colDemand[0, j].rect;
                    rec.X += 3;
                    rec.Y += 5;
                    rec.Width -= 6;
                    rec.Height -= 10;
                    gc.DrawString(colDemand[0, j].value, f, textColor, rec, stringFormat);
                    rec = colDemand[0, j].rect;
                    rec.X += 1;
                    rec.Y += 1;
                    rec.Width -= 2;
                    rec.Height = 3;
                    gc.FillRectangle(red, rec);
                }
            }
            bg.Dispose();
            textColor.Dispose();
            f.Dispose();
            stringFormat.Dispose();
            red.Dispose();
        }

        /// <summary>
        /// The fill follows the same override rule, using rowSupplyColor. The selection band is
        /// inset by 3 on both axes: for (70, 100, 50, 30) it is (73, 103, 44, 3).
        /// </summary>
        private void drawRowSupply(int i, int j, Graphics gc)       //rysowania podazy
        {
            Font f = new Font("Arial", 8);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            Brush bg;       // malownaie
            if (rowSupplyColor == Color.Transparent)
                bg = new SolidBrush(rowsSupply[i, 0].color);
            else
                bg = new SolidBrush(rowSupplyColor);
            Brush textColor = new SolidBrush(Color.Black);
            Brush red = new SolidBrush(Color.FromArgb(0, 64, 128));
            if (j == 0 && i >= 0 && i < rowsSupply.rowsCount)   // czy komurka jest w panelu i czy komurka istinieje
            {
                gc.DrawRectangle(Pens.Black, rowsSupply[i, j].rect);    // ramka
                if (!rowsSupply[i, j].selected) // nie wybrany
                {
                    Rectangle rec = rowsSupply[i, j].rect;      // rozmiar
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);                  // kolor
                    rec = rowsSupply[i, j].rect;
                    rec.X += 3;
                    rec.Y += 5;
                    rec.Width -= 6;
                    rec.Height -= 10;
                    gc.DrawString(rowsSupply[i, j].value, f, textColor, rec, stringFormat); // tekst
                }
                else
                {
                    Rectangle rec = rowsSupply[i, j].rect;      // rozmiar
                    rec.X++;
                    rec.Y++;
                    rec.Width -= 2;
                    rec.Height -= 2;
                    gc.FillRectangle(bg, rec);                  // kolor
                    rec = rowsSupply[i, j].rect;
                    rec.X += 3;
                    rec.Y += 5;
                    rec.Width -= 6;
                    rec.Height -= 10;
                    gc.DrawString(rowsSupply[i, j].value, f, textColor, rec, stringFormat); // tekst
                    rec = rowsSupply[i, j].rect;
                    rec.X += 3;
                    rec.Y += 3;
                    rec.Width -= 6;
                    rec.Height = 3;
                    gc.FillRectangle(red, rec);
                    
                }
            }
            bg.Dispose();
            textColor.Dispose();
            f.Dispose();
            stringFormat.Dispose();
            red.Dispose();
        }
        #endregion

        #region eventy 2
        /// <summary>
        /// Opens the editor over the element under the pointer. Each branch checks the global
        /// switch, then the element's allowEdit, then selects the element so that textBox1_KeyDown
        /// knows where to commit. pointToCell yields one code form per point, so only one branch
        /// can match and the early returns skip no other kind.
        /// </summary>
        private void panel1_MouseDoubleClick(object sender, MouseEventArgs e)   // panel zostanie dwukrotnie kliknientyt lewym myszki
        {
            Point p = new Point(e.X, e.Y);
            int[] id = pointToCell(p);
            if (id != null)
            {
                if (id[0] == -1 && id[1] < cells.columnsCount)      // jezeli zapisano na labelu kolumny
                {
                    if (!allowToEditColumns) return;                // jezeli edycja kolumn zabroniona
                    if (columnH[0, id[1]].allowEdit)
                    {
                        selectColumn(id[1]);
                        // textBox1 is a child of panel1, so an element rectangle is already in its
                        // coordinates. The 1-pixel offset leaves the left and top border lines
                        // visible.
                        textBox1.Top = columnH[0, id[1]].rect.Top + 1;
                        textBox1.Left = columnH[0, id[1]].rect.Left + 1;
                        textBox1.Width = columnH[0, id[1]].rect.Width - 1;
                        textBox1.Height = columnH[0, id[1]].rect.Height - 1;
                        textBox1.Text = columnH[0, id[1]].value;
                        textBox1.Show();
                        textBox1.Focus();
                    }
                }
                if (id[0] < cells.rowsCount && id[1] == -1)         // jezeli kliknieto wiersz labela
                {
                    if (!allowToEditRows) return;                   // jezeli edycja wierszy zabroniona
                    if (rowsH[id[0], 0].allowEdit)
                    {
                        selectRow(id[0]);
                        textBox1.Top = rowsH[id[0], 0].rect.Top + 1;
                        textBox1.Left = rowsH[id[0], 0].rect.Left + 1;
                        textBox1.Width = rowsH[id[0], 0].rect.Width - 1;
                        textBox1.Height = rowsH[id[0], 0].rect.Height - 1;
                        textBox1.Text = rowsH[id[0], 0].value;
                        textBox1.Show();
                        textBox1.Focus();
                    }
                }
                // Grid cells need both the table-wide allowToEditCells and the cell's own
                // allowEdit before the editor opens.
                if (id[0] >= 0 && id[1] >= 0)                           // jezeli naiteo w komurkę
                {
                    if (!allowToEditCells) return;
                    if (cells[id[0], id[1]].allowEdit)
                    {
                        selectCell(id[0], id[1]);
                        textBox1.Top = cells[id[0], id[1]].rect.Top + 1;
                        textBox1.Left = cells[id[0], id[1]].rect.Left + 1;
                        textBox1.Width = cells[id[0], id[1]].rect.Width - 1;
                        textBox1.Height = cells[id[0], id[1]].rect.Height - 1;
                        textBox1.Text = cells[id[0], id[1]].value;
                        textBox1.Show();
                        textBox1.Focus();
                    }
                }
                // Supply elements use their own switch, allowToEditRowsSuplly, and selecting one
                // sets selectedRowSupply for the commit.
                if (id[0] < rowsSupply.rowsCount && id[1] == -2)      // jezeli komurka jest na podazy
                {
                    if (!allowToEditRowsSuplly) return;
                    if (rowsSupply[id[0], 0].allowEdit)
                    {
                        selectRowSupply(id[0]);
                        textBox1.Top = rowsSupply[id[0], 0].rect.Top + 1;
                        textBox1.Left = rowsSupply[id[0], 0].rect.Left + 1;
                        textBox1.Width = rowsSupply[id[0], 0].rect.Width - 1;
                        textBox1.Height = rowsSupply[id[0], 0].rect.Height - 1;
                        textBox1.Text = rowsSupply[id[0], 0].value;
                        textBox1.Show();
                        textBox1.Focus();
                    }
                }
                if (id[0] == -2 && id[1] < colDemand.columnsCount)      // jezeli wybrano komurke w popycie
                {
                    if (!allowToEditColDemand) return;
                    if (colDemand[0, id[1]].allowEdit)
                    {
                        selectColDemand(id[1]);
                        textBox1.Top = colDemand[0, id[1]].rect.Top + 1;
                        textBox1.Left = colDemand[0, id[1]].rect.Left + 1;
                        textBox1.Width = colDemand[0, id[1]].rect.Width - 1;
                        textBox1.Height = colDemand[0, id[1]].rect.Height - 1;
                        textBox1.Text = colDemand[0, id[1]].value;
                        textBox1.Show();
                        textBox1.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Enter commits to whichever element is selected, checked in a fixed order; because the
        /// select methods keep one kind selected, only one branch applies. Commits go through the
        /// set methods, so allowEdit, enforceDigit and the events all apply. A refused value still
        /// hides the editor and leaves the old value.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)    // gdy zostal kliknietyKEYenter
        {
            if (e.KeyCode == Keys.Enter)
            {
                // After a label, demand or supply commit, that selection is cleared. The
                // textBox1.Visible test keeps a selection that has no open editor from taking the
                // key.
                if (selectedColLabel < columnH.columnsCount && selectedColLabel >= 0 && textBox1.Visible)     // wprowadzenie nowy nazwy kolumny
                {
                    setColValue(selectedColLabel, textBox1.Text);
                    textBox1.Hide();
                    textBox1.Clear();
                    selectColumn(-1);
                    return;
                }
                if (selectedRowLabel < rowsH.rowsCount && selectedRowLabel >= 0 && textBox1.Visible)        // nowa nazwa wiersza
                {
                    setRowValue(selectedRowLabel, textBox1.Text);
                    textBox1.Hide();
                    textBox1.Clear();
                    selectRow(-1);
                    return;
                }
                if (selectedColDemand >= 0 && selectedColDemand < colDemand.columnsCount && textBox1.Visible)// nowa wartosc popytu
                {
                    setColDemandValue(selectedColDemand, textBox1.Text);
                    textBox1.Hide();
                    textBox1.Clear();
                    selectColDemand(-1);
                    return;
                }
                if (selectedRowSupply < rowsSupply.rowsCount && selectedRowSupply >= 0 && textBox1.Visible)// nowa wartosc podazy
                {
                    setRowSupplyValue(selectedRowSupply, textBox1.Text);
                    textBox1.Hide();
                    textBox1.Clear();
                    selectRowSupply(-1);
                    return;
                }
                if (selectedCell != null)   //nowa wartosc w komurce
                {
                    setCellValue(selectedCell[0], selectedCell[1], textBox1.Text);
                    textBox1.Hide();
                    textBox1.Clear();
                    // Selecting the same cell again keeps it highlighted and repaints it, so arrow
                    // keys continue from it after the commit.
                    selectCell(selectedCell[0], selectedCell[1]);
                    return;
                }
            }
            // Escape discards the typed text. Only column- and row-label selections are cleared,
            // so a cell, demand or supply selection remains.
            if (e.KeyCode == Keys.Escape)   // escape / przerwanie
            {
                if (selectedColLabel < columnH.columnsCount && selectedColLabel >= 0 && textBox1.Visible)     
                {
                    columnH[0, selectedColLabel].selected = false;
                    panel1.Invalidate(columnH[0, selectedColLabel].rect);
                    selectedColLabel = -1;
                }
                if (selectedRowLabel < rowsH.rowsCount && selectedRowLabel >= 0 && textBox1.Visible)        
                {
                    rowsH[selectedRowLabel, 0].selected = false;
                    panel1.Invalidate(rowsH[selectedRowLabel, 0].rect);
                    selectedRowLabel = -1;
                }                                
                textBox1.Hide();
                textBox1.Clear();
            }
        }

        /// <summary>
        /// Rebuilds the item list each time from the element under the mouse. Cells and labels get
        /// edit, add and delete items filtered by the Allow switches; supply and demand get only an
        /// edit item; every recognized position gets toolStripMenuItem4. One item,
        /// toolStripMenuItem1, is relabeled for each case. A null position or ShowMenu set to false
        /// cancels the opening.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)    // context menu strzuca wartosci w zaleznosci od tego gdzie myszka zostanie kliknieta
        {
            if (showMenu)
            {
                // The mouse position at opening, in panel1 coordinates, gives the element the
                // menu was opened on; the item handlers use the same point. The menu's own
                // position is not used: near a screen edge the menu is moved away from the mouse.
                menuPoint = panel1.PointToClient(Control.MousePosition);
                int[] id = pointToCell(menuPoint);
                if (id != null)
                {
                    if (id[0] >= 0 && id[1] >= 0)
                    {
                        contextMenuStrip1.Items.Clear();        // czyszczenie
                        contextMenuStrip1.Items.Add(pokazInformacjeToolStripMenuItem);
                        pokazInformacjeToolStripMenuItem.DropDownItems.Add(infoToolStripMenuItem);
                        string info = "Informacje o komórce \n";
                        info += "----------------------------------------\n";
                        // Numbers are shown 1-based: position [1, 2] appears as column 3 and row
                        // 2.
                        info += string.Format("Numer kolumny : {0}\n", id[1] + 1);
                        info += string.Format("Nazwa kolumny : {0}\n", columnH[0, id[1]].value);
                        info += string.Format("Numer wiersza : {0}\n", id[0] + 1);
                        info += string.Format("Nazwa wiersza : {0}\n", rowsH[id[0], 0].value);
                        info += string.Format("Wartość : {0}\n", cells[id[0], id[1]].value);
                        infoToolStripMenuItem.Text = info;
                        if (allowToEditCells && cells[id[0], id[1]].allowEdit)
                        {
                            contextMenuStrip1.Items.Add(toolStripMenuItem1);

                            // toolStripMenuItem1 is enabled only if some cell is already selected;
                            // its click handler tests the same condition before opening the
                            // editor.
                            if (selectedCell != null)
                            {
                                toolStripMenuItem1.Enabled = true;

                            }
                            else
                            {
                                toolStripMenuItem1.Enabled = false;
                            }
                            toolStripMenuItem1.Text = "Zmień wartość";
                        }
                        if (allowToAddRows)
                        {
                            contextMenuStrip1.Items.Add(dodajWierszToolStripMenuItem);
                        }
                        if (allowToAddRows)
                        {
                            contextMenuStrip1.Items.Add(toolStripMenuItem3);
                        }
                        if (AllowToDeleteRows)
                        {
                            contextMenuStrip1.Items.Add(usuńWierszToolStripMenuItem);
                        }
                        if (allowToAddColumns)
                        {
                            contextMenuStrip1.Items.Add(dodajKolumneToolStripMenuItem);
                        }
                        if (allowToDeleteColumns)
                        {
                            contextMenuStrip1.Items.Add(usuńKolumneToolStripMenuItem);
                        }
                        if (allowToAddColumns)
                        {
                            contextMenuStrip1.Items.Add(toolStripMenuItem2);
                        }
                    }
                    // There is no per-label allowEdit check here. The double-click path that
                    // toolStripMenuItem1 leads to checks it, so a locked label still gets no
                    // editor.
                    if (id[0] == -1 && id[1] >= 0)          // podobna mechanika jak poprzednia
                    {
                        contextMenuStrip1.Items.Clear();
                        contextMenuStrip1.Items.Add(pokazInformacjeToolStripMenuItem);
                        pokazInformacjeToolStripMenuItem.DropDownItems.Add(infoToolStripMenuItem);
                        string info = "Informacje o kolumnie \n";
                        info += "----------------------------------------\n";
                        info += string.Format("Nazwa kolumny : {0}\n", columnH[0, id[1]].value);
                        infoToolStripMenuItem.Text = info;
                        if (AllowToEditColumns)
                        {
                            contextMenuStrip1.Items.Add(toolStripMenuItem1);
                            toolStripMenuItem1.Text = "Zmień nazwe";
                            toolStripMenuItem1.Enabled = true;
                        }
                        contextMenuStrip1.Items.Remove(dodajWierszToolStripMenuItem);
                        if (allowToAddColumns)
                        {
                            contextMenuStrip1.Items.Add(dodajKolumneToolStripMenuItem);
                        }
                        if (allowToDeleteColumns)
                        {
                            contextMenuStrip1.Items.Add(usuńKolumneToolStripMenuItem);
                        }
                    }
                    // Row labels get the edit item plus both add-row items and delete-row, each
                    // filtered by its own switch.
                    if (id[0] >= 0 && id[1] == -1)
                    {
                        contextMenuStrip1.Items.Clear();
                        contextMenuStrip1.Items.Add(pokazInformacjeToolStripMenuItem);
                        pokazInformacjeToolStripMenuItem.DropDownItems.Add(infoToolStripMenuItem);
                        string info = "Informacje o wierszu \n";
                        info += "----------------------------------------\n";
                        info += string.Format("Nazwa wiersza : {0}\n", rowsH[id[0], 0].value);
                        infoToolStripMenuItem.Text = info;
                        if (allowToEditRows)
                        {
                            contextMenuStrip1.Items.Add(toolStripMenuItem1);
                            toolStripMenuItem1.Text = "Zmień nazwe";
                            toolStripMenuItem1.Enabled = true;
                        }                        
                        if (allowToAddRows)
                        {
                            contextMenuStrip1.Items.Add(dodajWierszToolStripMenuItem);
                        }
                        if (allowToAddRows)
                        {
                            contextMenuStrip1.Items.Add(toolStripMenuItem3);
                        }
                        if (allowToDeleteRows)
                        {
                            contextMenuStrip1.Items.Add(usuńWierszToolStripMenuItem);
                        }
                    }
                    // The supply info lists the row label next to the supply value, read from
                    // rowsH and rowsSupply at the same row.
                    if (id[0] >= 0 && id[1] == -2)
                    {
                        contextMenuStrip1.Items.Clear();
                        contextMenuStrip1.Items.Add(pokazInformacjeToolStripMenuItem);
                        pokazInformacjeToolStripMenuItem.DropDownItems.Add(infoToolStripMenuItem);
                        string info = "Podaż\n";
                        info += "----------------------------------------\n";
                        info += string.Format("Nazwa wiersza : {0}\n", rowsH[id[0], 0].value);
                        info += string.Format("Wartość podaży : {0}\n", rowsSupply[id[0], 0].value);
                        infoToolStripMenuItem.Text = info;
                        if (allowToEditRowsSuplly)
                        {
                            contextMenuStrip1.Items.Add(toolStripMenuItem1);
                            toolStripMenuItem1.Text = "Zmień wartość podaży";
                            toolStripMenuItem1.Enabled = true;
                        }
                    }
                    // The demand info lists the column label next to the demand value, read from
                    // columnH and colDemand at the same column.
                    if (id[0] == -2 && id[1] >= 0)
                    {
                        contextMenuStrip1.Items.Clear();
                        contextMenuStrip1.Items.Add(pokazInformacjeToolStripMenuItem);
                        pokazInformacjeToolStripMenuItem.DropDownItems.Add(infoToolStripMenuItem);
                        string info = "Popyt\n";
                        info += "----------------------------------------\n";
                        info += string.Format("Nazwa kolumny : {0}\n", columnH[0, id[1]].value);
                        info += string.Format("Wartość popytu : {0}\n", colDemand[0, id[1]].value);
                        infoToolStripMenuItem.Text = info;
                        if (allowToEditColDemand)
                        {
                            contextMenuStrip1.Items.Add(toolStripMenuItem1);
                            toolStripMenuItem1.Text = "Zmień wartość popytu";
                            toolStripMenuItem1.Enabled = true;
                        }
                    }
                    // Added after all the case blocks, so it comes last in every menu that opens.
                    contextMenuStrip1.Items.Add(toolStripMenuItem4);    // wyczyszczenie zawartosci
                }
                else
                    e.Cancel = true;
            }
            else
                e.Cancel = true;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)   // context menu zmiana wartsci komurki
        {
            // The position is re-resolved from menuPoint because the mouse now sits over the menu.
            // Every kind of position is then routed to the same editor code.
            int[] id = pointToCell(menuPoint);
            if (id != null)
            {
                if (id[0] >= 0 && id[1] >= 0)
                {
                    if (selectedCell != null)
                    {
                        // A synthetic left double-click at the menu point reuses the editor
                        // path, including its switch and lock checks. The sender is not used by
                        // the handler.
                        MouseEventArgs arg = new MouseEventArgs(MouseButtons.Left, 2, menuPoint.X, menuPoint.Y, 0);
                        panel1_MouseDoubleClick(null, arg);
                    }
                }
                // Labels, demand and supply open the editor without needing an existing selection,
                // unlike the cell case above.
                if (id[0] == -1 && id[1] >= 0)
                {
                    MouseEventArgs arg = new MouseEventArgs(MouseButtons.Left, 2, menuPoint.X, menuPoint.Y, 0);
                    panel1_MouseDoubleClick(null, arg);
                }
                if (id[0] >= 0 && id[1] == -1)
                {
                    MouseEventArgs arg = new MouseEventArgs(MouseButtons.Left, 2, menuPoint.X, menuPoint.Y, 0);
                    panel1_MouseDoubleClick(null, arg);
                }
                if (id[0] == -2 && id[1] >= 0)
                {
                    MouseEventArgs arg = new MouseEventArgs(MouseButtons.Left, 2, menuPoint.X, menuPoint.Y, 0);
                    panel1_MouseDoubleClick(null, arg);
                }
                if (id[0] >= 0 && id[1] == -2)
                {
                    MouseEventArgs arg = new MouseEventArgs(MouseButtons.Left, 2, menuPoint.X, menuPoint.Y, 0);
                    panel1_MouseDoubleClick(null, arg);
                }
            }
        }

        /// <summary>
        /// Appends at the end no matter where the menu was opened.
        /// </summary>
        private void dodajKolumneToolStripMenuItem_Click(object sender, EventArgs e)    // dodanie kolumny context menu
        {
            addColumn();
        }

        /// <summary>
        /// Inserts before the column the menu was opened on. On a row label or supply position the
        /// column code is negative, so addColumnBef does nothing.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)   //dodanie kolumny bef context menu
        {
            // menuPoint is the point saved when the menu opened, not the current mouse position.
            int[] id = pointToCell(menuPoint);
            if (id != null)
            {
                addColumnBef(id[1]);
            }
        }

        private void dodajWierszToolStripMenuItem_Click(object sender, EventArgs e) // dodanie wiersza
        {
            addRow();
        }

        /// <summary>
        /// Deletes the column under menuPoint. deleteColumn ignores negative codes; the item is
        /// offered only on cells and column labels.
        /// </summary>
        private void usuńKolumneToolStripMenuItem_Click(object sender, EventArgs e) //usuniecie kolumny
        {
            int[] id = pointToCell(menuPoint);
            if (id != null)
            {
                deleteColumn(id[1]);
            }
        }

        /// <summary>
        /// Inserts before the row the menu was opened on. On a column label or demand position the
        /// row code is negative, so nothing happens.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)       // dodanie wiersza w tym miejscu
        {
            // Uses the saved menuPoint, as the other position-based items do.
            int[] id = pointToCell(menuPoint);
            if (id != null)
            {
                addRowBef(id[0]);
            }
        }

        /// <summary>
        /// Deletes the row under menuPoint. The item is offered on cells and row labels, where
        /// id[0] is a real row index.
        /// </summary>
        private void usuńWierszToolStripMenuItem_Click(object sender, EventArgs e) // usuniecie wiersza
        {
            int[] id = pointToCell(menuPoint);
            if (id != null)
            {
                deleteRow(id[0]);
            }
        }

        /// <summary>
        /// Writes null directly instead of calling the set methods, so allowEdit, the Allow
        /// switches and every value event are bypassed. FiledFields then counts the cell as
        /// unfilled.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)       // wyczysz zawartosci
        {
            int[] id = pointToCell(menuPoint);
            if (id != null)
            {
                if (id[0] >= 0 && id[1] >= 0)
                {
                    cells[id[0], id[1]].value = null;
                    panel1.Invalidate(cells[id[0], id[1]].rect);
                }
                else
                {
                    if (id[0] == -1 && id[1] >= 0)
                    {
                        columnH[0, id[1]].value = null;
                        panel1.Invalidate(columnH[0, id[1]].rect);
                    }
                    if (id[0] >= 0 && id[1] == -1)
                    {
                        rowsH[id[0], 0].value = null;
                        panel1.Invalidate(rowsH[id[0], 0].rect);
                    }
                    if (id[0] == -2 && id[1] >= 0)
                    {
                        colDemand[0, id[1]].value = null;
                        panel1.Invalidate(colDemand[0, id[1]].rect);
                    }
                    if (id[0] >= 0 && id[1] == -2)
                    {
                        rowsSupply[id[0], 0].value = null;
                        panel1.Invalidate(rowsSupply[id[0], 0].rect);
                    }
                }
            }
        }
        private void panel2_Paint(object sender, PaintEventArgs e)  //malowanie panelu przewijajacego
        {

        }

        private void panel1_Resize(object sender, EventArgs e)  // gdy panel zmieni swoj rozmiar
        {


        }

        /// <summary>
        /// Arrow keys call selectCell with a neighbor; a neighbor out of range changes nothing, so
        /// the selection stops at the edges. Example: with [0, 2] selected, Up calls selectCell(-1,
        /// 2), which is not the clear pair, fails the range check and keeps [0, 2]. Without a
        /// selected cell no key does anything.
        /// </summary>
        private void button1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)   // gdy uzyty zostanie strzalek i wykonianie odpowiedniej czynnosci
        {
            if (selectedCell != null)
            {
                if (e.KeyCode == Keys.Left)
                {
                    selectCell(selectedCell[0], selectedCell[1] - 1);

                }
                if (e.KeyCode == Keys.Right)
                {
                    selectCell(selectedCell[0], selectedCell[1] + 1);
                }
                if (e.KeyCode == Keys.Down)
                {
                    selectCell(selectedCell[0] + 1, selectedCell[1]);
                }
                if (e.KeyCode == Keys.Up)
                {
                    selectCell(selectedCell[0] - 1, selectedCell[1]);
                }
                // Only allowToEditCells is checked here. The cell's own allowEdit is enforced when
                // the text is committed through setCellValue, which leaves a locked cell
                // unchanged.
                if (e.KeyCode == Keys.Enter)        // wpisanie nowy wartosci w komurce
                {
                    if (selectedCell != null)
                    {
                        if (!allowToEditCells) return;
                        selectCell(selectedCell[0], selectedCell[1]);
                        textBox1.Top = cells[selectedCell[0], selectedCell[1]].rect.Top + 1;
                        textBox1.Left = cells[selectedCell[0], selectedCell[1]].rect.Left + 1;
                        textBox1.Width = cells[selectedCell[0], selectedCell[1]].rect.Width - 1;
                        textBox1.Height = cells[selectedCell[0], selectedCell[1]].rect.Height - 1;
                        textBox1.Text = cells[selectedCell[0], selectedCell[1]].value;
                        textBox1.Show();
                        textBox1.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Green shows that the control holds keyboard focus through button1; button1_Leave
        /// restores Transparent.
        /// </summary>
        private void button1_Enter(object sender, EventArgs e)  // gdy kontrolka buttona otrzyma fokus
        {
            button1.BackColor = Color.Green;
        }

        private void button1_Leave(object sender, EventArgs e)
        {
            button1.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Shows tooltips for grid cells only, built from the column number and label, that
        /// column's demand value, and the row number and label. Any other recognized position
        /// removes the tooltip. A null position (the corner, a border line, or outside the table)
        /// leaves the current tooltip as it is.
        /// </summary>
        private void panel1_MouseMove(object sender, MouseEventArgs e)      // myszka poruszona nad panelem
        {
            
            #region tooltips
            Point p = new Point(e.X, e.Y);
            int[] id = null;

            // Before createTable, cells is null and pointToCell can throw while reading it; the
            // catch makes such moves do nothing.
            try
            {
                id = pointToCell(p);
            }
            catch (Exception)
            {
                return;
            }
            if (id != null)
            {

                if (showTooltips && id[0] >= 0 && id[1] >= 0)
                {
                    string tool = "Informacje o komórce \n";
                    tool += "----------------------------------------\n";
                    tool += string.Format("Numer kolumny : {0}\n", id[1] + 1);
                    tool += string.Format("Data : {0}\n", columnH[0, id[1]].value);
                    tool += string.Format("Dzień tygodnia : {0}\n", colDemand[0, id[1]].value);
                    tool += string.Format("Numer wiersza : {0}\n", id[0] + 1);
                    tool += string.Format("Pokój : {0}\n", rowsH[id[0], 0].value);
                    tooltip.SetToolTip(panel1, tool);
                }
                else
                    tooltip.RemoveAll();
            }
            #endregion
        }

        #endregion
    }
}
