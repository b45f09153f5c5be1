/*
 * Demo search window that keeps its size and search choices between runs. The constructor only
 * builds the controls and hooks Load and FormClosing. On Load the two combo lists are filled and
 * set to their first items, and only then are the saved window size, field, range and both dates
 * applied over those defaults. On closing, the same five values are written back through the same
 * serializers, each paired with its restore call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JpkVat7;

namespace JpkVat7Example
{
    /// <summary>
    /// Okno wyszukiwania: panel z polem, zakresem dat i dwiema datami. Rozmiar okna i wybory
    /// wyszukiwania są zapamiętywane przy zamknięciu i odtwarzane przy następnym uruchomieniu.
    /// </summary>
    class OknoWyszukiwania : Form
    {
        SearchPanel panel = new SearchPanel();
        ComboBox pola = new ComboBox();
        ComboBox daty = new ComboBox();
        DateTimePicker od = new DateTimePicker();
        DateTimePicker @do = new DateTimePicker();

        public OknoWyszukiwania()
        {
            Name = "OknoWyszukiwania";
            Text = "Wyszukiwanie dokumentów";
            Size = new Size(520, 200);
            panel.Title = "Wyszukiwanie";
            panel.Dock = DockStyle.Top;
            panel.Height = 90;
            pola.SetBounds(10, 30, 150, 24);
            daty.SetBounds(170, 30, 150, 24);
            od.SetBounds(10, 60, 150, 24);
            @do.SetBounds(170, 60, 150, 24);
            panel.Controls.AddRange(new Control[] { pola, daty, od, @do, new Label { Text = "od - do", Left = 330, Top = 63, AutoSize = true } });
            panel.FillColor = Color.FromArgb(230, 240, 210);
            Controls.Add(panel);
            // Restoring in Load rather than here means the saved size is applied after the fixed
            // Size set above.
            Load += Wczytaj;
            FormClosing += Zapisz;
        }

        void Wczytaj(object sender, EventArgs e)
        {
            // Suspend and Resume bracket the filling of the lists; the tests show that Resume is
            // what repaints the window.
            SuspendUpdate.Suspend(this);
            pola.Items.AddRange(new object[] { "Numer dokumentu", "Kontrahent", "NIP" });
            daty.Items.AddRange(new object[] { "Bieżący miesiąc", "Poprzedni miesiąc", "Bieżący rok", "Dowolny zakres" });
            pola.SelectedIndex = 0;
            daty.SelectedIndex = 0;
            SuspendUpdate.Resume(this);

            FormSizeSerializer.DeSerializeForm(this);
            SearchSerializer.DeSerializeFields(this, pola);
            SearchSerializer.DeSerializeDates(this, daty);
            SearchSerializer.DeSerializeDatesStart(this, od);
            SearchSerializer.DeSerializeDatesEnd(this, @do);
        }

        void Zapisz(object sender, FormClosingEventArgs e)
        {
            // Runs on FormClosing, while the controls still hold the user's last choices.
            FormSizeSerializer.SerializeForm(this);
            SearchSerializer.SerializeFields(this, pola);
            SearchSerializer.SerializeDates(this, daty);
            SearchSerializer.SerializeDatesStart(this, od);
            SearchSerializer.SerializeDatesEnd(this, @do);
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new OknoWyszukiwania());
        }
    }
}
