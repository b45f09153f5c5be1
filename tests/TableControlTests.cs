/*
 * Drives the TableControl grid through its public API and through simulated mouse and key events,
 * on a real form in the pl-PL culture. The constructor builds a 3 by 4 table, shows it and finds
 * the inner panel that receives clicks. Helpers invoke the protected On* handlers by reflection to
 * click, double-click, press keys and commit the text editor. The menu helper also moves the real
 * cursor, because the context menu acts on the cell under the mouse. Cells are addressed as (row,
 * column); from the coordinate comment below, columns start at x 120 and are 40 wide, and rows
 * start at y 100 and are 30 high.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class TableControlTests : IDisposable
    {
        readonly Form okno;
        readonly TableControl.TableControl tabela;
        readonly Control panel;

        public TableControlTests()
        {
            // pl-PL uses a comma as the decimal separator, which the accepted "12,5" and the
            // "7,00" rewrite in later tests depend on.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            okno = new Form { Width = 640, Height = 480 };
            tabela = new TableControl.TableControl { Dock = DockStyle.Fill };
            okno.Controls.Add(tabela);
            // Creates 3 rows and 4 columns; the tableCreated count in Tworzenie_Tabeli only sees
            // calls made after its handler is attached.
            tabela.createTable(3, 4);
            tabela.Refresh_ = true;
            // Showing the form and pumping messages lays the controls out, so coordinate-based
            // events land on the expected cells.
            okno.Show();
            Application.DoEvents();
            // Mouse and editor events go to the nested control named panel1, found recursively;
            // indexing [0] throws if it is missing.
            panel = tabela.Controls.Find("panel1", true)[0];
        }

        public void Dispose()
        {
            // xunit creates a new instance per test, so each test gets a fresh form, and it is
            // disposed here.
            okno.Dispose();
        }

        void DwukrotnyKlik(int x, int y)
        {
            // Calls the protected handler directly, raising the event as a real double-click would
            // but without any input from the system.
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 2, x, y, 0) });
        }

        void Klik(int x, int y)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        void Klawisz(Keys klawisz)
        {
            // Arrow and Enter keys are delivered as PreviewKeyDown to the control named button1,
            // which is where these tests expect the table to handle navigation.
            Control przycisk = tabela.Controls.Find("button1", true)[0];
            typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(przycisk, new object[] { new PreviewKeyDownEventArgs(klawisz) });
        }

        void Wpisz(string tekst)
        {
            // Single throws unless the panel holds exactly one TextBox, and it must be visible,
            // meaning an edit is open; Enter then commits the typed text.
            TextBox edytor = panel.Controls.OfType<TextBox>().Single();
            Assert.True(edytor.Visible);
            edytor.Text = tekst;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edytor, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        ContextMenuStrip Menu(int x, int y)
        {
            return Menu(x, y, x, y);
        }

        // Menu otwarte przy myszy w (x, y), pokazane w (menuX, menuY), jak przy krawędzi ekranu.
        ContextMenuStrip Menu(int x, int y, int menuX, int menuY)
        {
            // The real cursor is moved first because the menu decides which cell or band it acts
            // on from the mouse position, not from where it is shown.
            Cursor.Position = panel.PointToScreen(new Point(x, y));
            ContextMenuStrip menu = panel.ContextMenuStrip;
            menu.Show(panel, new Point(menuX, menuY));
            // Pumping messages lets the menu's opening handlers build the items before they are
            // inspected.
            Application.DoEvents();
            return menu;
        }

        static ToolStripItem Pozycja(ContextMenuStrip menu, string tekst)
        {
            // SingleOrDefault gives null when no item has this text, which the tests use to check
            // that an item is absent, and throws on duplicates.
            return menu.Items.Cast<ToolStripItem>().SingleOrDefault(i => i.Text == tekst);
        }

        [Fact]
        public void Tworzenie_Tabeli()
        {
            int utworzono = 0;
            tabela.tableCreated += (s, e) => utworzono++;
            tabela.setCellValue(0, 0, "5");
            tabela.selectRow(2);
            // Recreating resets contents: the old (0,0) value and the row selection are gone, and
            // the new size is 2 rows by 5 columns.
            tabela.createTable(2, 5);
            tabela.selectCell(1, 4);
            Assert.Equal(new[] { 1, 4 }, tabela.SelectedCell);
            Assert.Equal(1, utworzono);
            Assert.Equal(2, tabela.RowsCount);
            Assert.Equal(5, tabela.ColumnsCount);
            Assert.Null(tabela.getCellValue(0, 0));
            // Row 2 is out of range after recreation, so the getter returns null instead of
            // throwing.
            Assert.Null(tabela.getCellValue(2, 0));
            Assert.Equal(0, tabela.FiledFields);
        }

        [Fact]
        public void DodawanieIUsuwanie_KolumnIWierszy()
        {
            int kolumny = 0, wiersze = 0;
            tabela.colAdded += (s, e) => kolumny++;
            tabela.colDeleted += (s, e) => kolumny--;
            tabela.rowAdded += (s, e) => wiersze++;
            tabela.rowDeleted += (s, e) => wiersze--;
            for (int j = 0; j < 4; j++)
            {
                tabela.setCellValue(0, j, j.ToString());
                tabela.setColValue(j, "K" + j);
                tabela.setColDemandValue(j, (10 * j).ToString());
            }
            tabela.setRowValue(1, "W1");
            tabela.setRowSupplyValue(1, "7");

            // Inserting before column 1 shifts the cell value, the column label and the demand of
            // old column 1 to index 2.
            tabela.addColumnBef(1);
            Assert.Equal(5, tabela.ColumnsCount);
            Assert.Equal("0", tabela.getCellValue(0, 0));
            Assert.Null(tabela.getCellValue(0, 1));
            Assert.Equal("1", tabela.getCellValue(0, 2));
            Assert.Equal("K1", tabela.getColValue(2));
            Assert.Equal("10", tabela.getColDemandValue(2));
            tabela.addColumn();
            // Index 9 is out of range, so nothing is inserted and no colAdded is raised; the count
            // stays at 6.
            tabela.addColumnBef(9);
            Assert.Equal(6, tabela.ColumnsCount);

            tabela.addRowBef(0);
            tabela.addRow();
            Assert.Equal(5, tabela.RowsCount);
            Assert.Equal("1", tabela.getCellValue(1, 2));
            Assert.Equal("W1", tabela.getRowValue(2));
            Assert.Equal("7", tabela.getRowSupplyValue(2));

            tabela.deleteColumn(0);
            tabela.deleteRow(0);
            // A negative index is ignored. The event counters end at columns +1 +1 −1 = 1 and rows
            // +1 +1 −1 = 1.
            tabela.deleteRow(-1);
            Assert.Equal(5, tabela.ColumnsCount);
            Assert.Equal(4, tabela.RowsCount);
            Assert.Equal("1", tabela.getCellValue(0, 1));
            Assert.Equal("W1", tabela.getRowValue(1));
            Assert.Equal(1, kolumny);
            Assert.Equal(1, wiersze);
        }

        [Fact]
        public void Zaznaczanie_MyszaIStrzalkami()
        {
            // (165,165) maps to column (165−120)/40 = 1 and row (165−100)/30 = 2, giving {2,1},
            // since SelectedCell lists the row first.
            Klik(165, 165);
            Assert.Equal(new[] { 2, 1 }, tabela.SelectedCell);
            Klawisz(Keys.Right);
            Klawisz(Keys.Up);
            Assert.Equal(new[] { 1, 2 }, tabela.SelectedCell);
            // Three Left presses from column 2 stop at column 0, so movement clamps at the first
            // column.
            Klawisz(Keys.Left);
            Klawisz(Keys.Left);
            Klawisz(Keys.Left);
            Assert.Equal(new[] { 1, 0 }, tabela.SelectedCell);
            Klawisz(Keys.Enter);
            Wpisz("4");
            Assert.Equal("4", tabela.getCellValue(1, 0));
            // x 95 lies left of the cells, in the supply band of row 1, so the cell selection is
            // cleared.
            Klik(95, 140);
            Assert.Null(tabela.SelectedCell);
        }

        [Fact]
        public void Zaznaczanie_IUsuwanieZaznaczonego()
        {
            tabela.selectCell(0, 3);
            tabela.deleteColumn(3);
            tabela.selectCell(0, 0);
            Assert.Equal(new[] { 0, 0 }, tabela.SelectedCell);

            tabela.selectRow(2);
            // Selecting a whole row replaces the cell selection, leaving SelectedCell null.
            Assert.Null(tabela.SelectedCell);
            tabela.deleteRow(2);
            tabela.selectColDemand(2);
            tabela.deleteColumn(2);
            tabela.selectRowSupply(1);
            tabela.deleteRow(1);
            tabela.selectColumn(1);
            // Only one row is left by now, so row 1 is out of range and nothing is selected.
            tabela.selectCell(1, 1);
            Assert.Null(tabela.SelectedCell);
            tabela.selectCell(0, 1);
            // An out-of-range column leaves the earlier valid selection {0,1} unchanged.
            tabela.selectCell(0, 7);
            Assert.Equal(new[] { 0, 1 }, tabela.SelectedCell);

            // Wstawienie kolumny przy otwartym edytorze popytu nie zapisuje tekstu do przesuniętego
            // popytu.
            tabela.setColDemandValue(0, "10");
            tabela.setColDemandValue(1, "20");
            // (165,85) opens the demand editor of column 1; inserting at 0 then shifts "10" to
            // column 1 and "20" to column 2.
            DwukrotnyKlik(165, 85);
            tabela.addColumnBef(0);
            Wpisz("99");
            Assert.Equal("10", tabela.getColDemandValue(1));
            Assert.Equal("20", tabela.getColDemandValue(2));
        }

        [Fact]
        public void Wartosci_FormulyBlokadyListyRelacje()
        {
            tabela.setCellValue(1, 2, "12");
            tabela.setColValue(0, "Odbiorca");
            tabela.setRowValue(2, "Dostawca");
            tabela.setColDemandValue(3, "40");
            tabela.setRowSupplyValue(0, "25");
            // Out-of-range writes are ignored and the getter returns null.
            tabela.setCellValue(5, 5, "x");
            Assert.Equal("12", tabela.getCellValue(1, 2));
            Assert.Equal("Odbiorca", tabela.getColValue(0));
            Assert.Equal("Dostawca", tabela.getRowValue(2));
            Assert.Equal("40", tabela.getColDemandValue(3));
            Assert.Equal("25", tabela.getRowSupplyValue(0));
            Assert.Null(tabela.getCellValue(5, 5));

            tabela.setCellFormula(1, 2, "=A1+B1");
            Assert.Equal("=A1+B1", tabela.getCellFormula(1, 2));
            tabela.setCellColor(1, 2, Color.Yellow);

            tabela.setAllowCellEdit(1, 2, false);
            tabela.setCellValue(1, 2, "13");
            Assert.Equal("12", tabela.getCellValue(1, 2));
            // Row −1 addresses the column label row, so this locks the label of column 0 against
            // setColValue.
            tabela.setAllowCellEdit(-1, 0, false);
            tabela.setColValue(0, "Inny");
            Assert.Equal("Odbiorca", tabela.getColValue(0));

            // With digits enforced, text is rejected and the previous value stays; "12,5" passes
            // because the comma is the pl-PL decimal separator.
            tabela.CellEnforceDigit = true;
            tabela.setCellValue(0, 0, "abc");
            Assert.Null(tabela.getCellValue(0, 0));
            tabela.setCellValue(0, 0, "12,5");
            Assert.Equal("12,5", tabela.getCellValue(0, 0));
            tabela.setRowSupplyValue(0, "dużo");
            Assert.Equal("25", tabela.getRowSupplyValue(0));

            tabela.setCellList(0, 1, new List<string[]> { new[] { "a", "1" } });
            // The list is read, extended and written back, so the stored list ends with two
            // entries.
            List<string[]> lista = tabela.getCellList(0, 1);
            lista.Add(new[] { "b", "2" });
            tabela.setCellList(0, 1, lista);
            Assert.Equal(2, tabela.getCellList(0, 1).Count);

            tabela.setRowSupplyRelation(1, -1);
            tabela.setColDemandRelation(2, 1);
            Assert.Equal(-1, tabela.getRowSupplyRelation(1));
            Assert.Equal(1, tabela.getColDemandRelation(2));

            tabela.setCellValue(2, 3, "");
            // Of the cells written in this test, the expected count is 2 after an empty string is
            // written to (2,3).
            Assert.Equal(2, tabela.FiledFields);
        }

        [Fact]
        public void Zdarzenia_ZmianyWartosci()
        {
            List<string> zdarzenia = new List<string>();
            tabela.cellValueChanging += (s, e) =>
            {
                // The changing handler can veto a value, which then raises no changed event, or
                // replace the value that gets stored.
                if (e.ValueString == "nie") e.Cancel = true;
                if (e.ValueString == "7") e.ValueString = "7,00";
            };
            tabela.cellValueChanged += (s, e) => zdarzenia.Add("komórka " + e.Row + "," + e.Column);
            tabela.colValueChanged += (s, e) => zdarzenia.Add("kolumna");
            tabela.rowValueChanged += (s, e) => zdarzenia.Add("wiersz");

            tabela.setCellValue(0, 1, "nie");
            tabela.setCellValue(1, 2, "7");
            tabela.setColValue(0, "K");
            // Setting a supply value raises rowValueChanged, so supply changes count as row
            // changes.
            tabela.setRowSupplyValue(2, "5");

            Assert.Null(tabela.getCellValue(0, 1));
            Assert.Equal("7,00", tabela.getCellValue(1, 2));
            Assert.Equal(new[] { "komórka 1,2", "kolumna", "wiersz" }, zdarzenia);
        }

        [Fact]
        public void Edycja_DwukrotnyKlikIEnter()
        {
            // Komórka (1, 2), pas popytu i pas podaży, także na liniach siatki, które dzielą ich
            // sąsiadów; etykiety otwarte w edytorze, lecz niezatwierdzone, nie dostają tekstu.
            DwukrotnyKlik(205, 135);
            Wpisz("8");
            // (140,30) opens the column 0 label editor, which the demand editor at (140,85)
            // replaces unsaved, so the label stays null.
            DwukrotnyKlik(140, 30);
            DwukrotnyKlik(140, 85);
            Wpisz("55");
            DwukrotnyKlik(30, 105);
            DwukrotnyKlik(95, 140);
            Wpisz("33");
            DwukrotnyKlik(30, 105);
            Wpisz("D1");
            Assert.Equal("8", tabela.getCellValue(1, 2));
            Assert.Equal("55", tabela.getColDemandValue(0));
            Assert.Null(tabela.getColValue(0));
            Assert.Equal("33", tabela.getRowSupplyValue(1));
            Assert.Equal("D1", tabela.getRowValue(0));

            tabela.CellWidth = 50;
            tabela.CellHeight = 20;
            // With 50×20 cells, (225,125) maps to column (225−120)/50 = 2 and row (125−100)/20 =
            // 1, the same cell (1,2) as before.
            DwukrotnyKlik(225, 125);
            Wpisz("9");
            Assert.Equal("9", tabela.getCellValue(1, 2));

            tabela.AllowToEditCells = false;
            DwukrotnyKlik(225, 125);
            // With cell editing switched off, the double-click leaves the editor hidden.
            Assert.False(panel.Controls.OfType<TextBox>().Single().Visible);
        }

        [Fact]
        public void Menu_ZaleznieOdMiejsca()
        {
            tabela.setCellValue(0, 0, "x");
            tabela.setRowSupplyValue(1, "9");

            // x 115 is in the supply band of row 1, so the menu offers supply items without column
            // deletion, and clearing there empties that supply value.
            ContextMenuStrip menu = Menu(115, 135);
            Assert.NotNull(Pozycja(menu, "Zmień wartość podaży"));
            Assert.Null(Pozycja(menu, "Usuń kolumne"));
            Pozycja(menu, "Wyczyść zawartość").PerformClick();
            menu.Close();
            Assert.Null(tabela.getRowSupplyValue(1));

            menu = Menu(30, 135);
            Assert.NotNull(Pozycja(menu, "Zmień nazwe"));
            Assert.Null(Pozycja(menu, "Zmień wartość podaży"));
            menu.Close();

            // (158,128) is cell (0,0); adding a row there pushes "x" down into row 1.
            menu = Menu(158, 128);
            Assert.NotNull(Pozycja(menu, "Dodaj kolumnę w tym miejscu"));
            Pozycja(menu, "Dodaj wiersz w tym miejscu").PerformClick();
            menu.Close();
            Assert.Null(tabela.getCellValue(0, 0));
            Assert.Equal("x", tabela.getCellValue(1, 0));

            tabela.AllowToAddColumns = false;
            // (158,158) is cell (1,0); with column adding off, its menu lacks the add-column item
            // but can still delete the column.
            menu = Menu(158, 158);
            Assert.Null(Pozycja(menu, "Dodaj kolumnę w tym miejscu"));
            Assert.NotNull(Pozycja(menu, "Usuń kolumne"));
            Pozycja(menu, "Wyczyść zawartość").PerformClick();
            menu.Close();
            Assert.Null(tabela.getCellValue(1, 0));

            tabela.ShowMenu = false;
            menu = Menu(158, 158);
            // With ShowMenu false the menu is not left visible even after Show is called.
            Assert.False(menu.Visible);
        }

        [Fact]
        public void Menu_PrzesunietePrzyKrawedziEkranu()
        {
            tabela.setColValue(1, "O2");
            tabela.setCellValue(2, 1, "x");
            Menu(180, 30).Close();

            // Mysz na komórce (2, 1), menu przesunięte w górę nad etykietę kolumny O2.
            ContextMenuStrip menu = Menu(180, 175, 180, 30);
            Assert.True(menu.Visible);
            Assert.NotNull(Pozycja(menu, "Dodaj kolumnę w tym miejscu"));
            // Clearing acts on the cell under the mouse, not on the label under the menu, so (2,1)
            // is emptied and O2 survives.
            Pozycja(menu, "Wyczyść zawartość").PerformClick();
            menu.Close();
            Assert.Null(tabela.getCellValue(2, 1));
            Assert.Equal("O2", tabela.getColValue(1));
        }

        [Fact]
        public void Podpowiedzi_TylkoGdyShowToolTips()
        {
            // The tooltip is a private field, read by reflection through its name.
            ToolTip podpowiedz = (ToolTip)typeof(TableControl.TableControl).GetField("tooltip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tabela);
            MethodInfo ruch = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
            ruch.Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.None, 0, 180, 175, 0) });
            // (180,175) is column index 1, shown as 2, so column numbers in the tooltip start at
            // one.
            Assert.Contains("Numer kolumny : 2", podpowiedz.GetToolTip(panel));

            tabela.ShowToolTips = false;
            ruch.Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.None, 0, 180, 175, 0) });
            Assert.Equal("", podpowiedz.GetToolTip(panel));
        }

        [Fact]
        public void Menu_PoPrzewinieciu()
        {
            tabela.createTable(30, 30);
            tabela.setColValue(10, "K10");
            tabela.setRowValue(12, "W12");
            tabela.Refresh_ = true;
            Application.DoEvents();
            Panel przewijany = (Panel)panel.Parent;
            przewijany.AutoScrollPosition = new Point(300, 250);
            Application.DoEvents();
            // The 30×30 grid exceeds the form, so scrolling moves the inner panel up and its Top
            // turns negative.
            Assert.True(panel.Top < 0);

            // Komórka (12, 10): x = 10 * 40 + 120 + 20, y = 12 * 30 + 100 + 15.
            ContextMenuStrip menu = Menu(540, 475);
            ToolStripMenuItem info = (ToolStripMenuItem)Pozycja(menu, "Pokaz informacje");
            string tekst = info.DropDownItems[0].Text;
            // Column index 10 appears as 11 because the information text counts from one.
            Assert.Contains("Numer kolumny : 11", tekst);
            Assert.Contains("Nazwa kolumny : K10", tekst);
            Assert.Contains("Nazwa wiersza : W12", tekst);
            Pozycja(menu, "Usuń wiersz").PerformClick();
            menu.Close();
            // Deleting row 12 leaves 29 rows, and the unlabelled row that followed it moves into
            // index 12.
            Assert.Equal(29, tabela.RowsCount);
            Assert.Null(tabela.getRowValue(12));
        }
    }
}
