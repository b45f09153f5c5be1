/*
 * Opens a window with a 3-by-4 transport table: four receiver columns with demand, three supplier
 * rows with supply, and a number in each cell. Supply and demand both total 90 (40 + 30 + 20 and
 * 20 + 30 + 25 + 15). Refresh_ is set only after every value is filled.
 */
using System;
using System.Windows.Forms;

namespace TableControlExample
{
    /// <summary>
    /// Okno z tabelą transportową 3 x 4: etykiety, podaż, popyt i kilka wartości.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form okno = new Form();
            okno.Text = "Tabela transportowa";
            okno.Width = 640;
            okno.Height = 420;
            TableControl.TableControl tabela = new TableControl.TableControl();
            tabela.Dock = DockStyle.Fill;
            okno.Controls.Add(tabela);

            tabela.createTable(3, 4);
            string[] odbiorcy = { "O1", "O2", "O3", "O4" };
            int[] popyt = { 20, 30, 25, 15 };
            for (int j = 0; j < 4; j++)
            {
                tabela.setColValue(j, odbiorcy[j]);
                tabela.setColDemandValue(j, popyt[j].ToString());
            }
            int[] podaz = { 40, 30, 20 };
            for (int i = 0; i < 3; i++)
            {
                tabela.setRowValue(i, "D" + (i + 1));
                tabela.setRowSupplyValue(i, podaz[i].ToString());
                // The % 9 + 1 keeps every cell between 1 and 9; for row 0, column 0 that is 2 × 3
                // = 6, then 6 % 9 + 1 = 7.
                for (int j = 0; j < 4; j++)
                    tabela.setCellValue(i, j, ((i + 2) * (j + 3) % 9 + 1).ToString());
            }
            tabela.Refresh_ = true;

            Application.Run(okno);
        }
    }
}
