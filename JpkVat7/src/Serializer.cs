/*
 * Saves and restores per-form UI state in user-scoped application settings: window size and state,
 * plus search combo box text and start and end dates. Each value sits in a dictionary keyed by the
 * form's Name, so forms sharing a Name overwrite each other's entries. Serialize methods write one
 * entry, reassign the dictionary and call Save, while DeSerialize methods read an entry back into
 * the control. Every exception is swallowed, so a form with no stored entry keeps its current
 * values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace JpkVat7
{
    public static class FormSizeSerializer
    {
        public static void SerializeForm(Form f)
        {
           
            try
            {
                // Minimized windows are not recorded, so the last non-minimized size and state are
                // what get restored.
                if (f.WindowState != FormWindowState.Minimized)
                {
                    // The indexer adds a new key or overwrites an existing one, so repeated saves
                    // keep one entry per form name.
                    _FormSizeSerializer.Default.WindowSize[f.Name] = f.Size;

                    _FormSizeSerializer.Default.WindowState[f.Name] = f.WindowState;
                    // Assigned back so the settings see the change and write it.
                    _FormSizeSerializer.Default.WindowSize = _FormSizeSerializer.Default.WindowSize;
                    _FormSizeSerializer.Default.WindowState = _FormSizeSerializer.Default.WindowState;

                    // One Save persists both dictionaries together.
                    _FormSizeSerializer.Default.Save();
                }
            }
            catch (Exception ex)
            { }
        }

        public static void DeSerializeForm(Form f)
        {
            try
            {
                // A form with no stored size throws here and keeps the size it already has.
                f.Size = _FormSizeSerializer.Default.WindowSize[f.Name];
            }
            catch (Exception ex)
            { }

            // Size and state are read in separate try blocks, so a missing or unreadable size does
            // not prevent the window state from being restored.
            try
            {
                f.WindowState = _FormSizeSerializer.Default.WindowState[f.Name];
            }
            catch (Exception ex)
            { }
        }
    }

    public static class SearchSerializer
    {
        public static void SerializeFields(Form f,ComboBox fields)
        {
            try
            {
                // Stores the combo box's displayed text rather than a selected index, and
                // DeSerializeFields puts it back through Text.
                _SearchSerializer.Default.Fields[f.Name] = fields.Text;
                _SearchSerializer.Default.Fields = _SearchSerializer.Default.Fields;
                // As in SerializeForm, the dictionary is reassigned before Save so the change is
                // written.
                _SearchSerializer.Default.Save();
            }
            catch (Exception ex)
            { }
        }

        public static void SerializeDates(Form f, ComboBox dates)
        {
            try
            {
                _SearchSerializer.Default.Dates[f.Name] = dates.Text;
                _SearchSerializer.Default.Dates = _SearchSerializer.Default.Dates;
                _SearchSerializer.Default.Save();
            }
            catch (Exception ex)
            { }
        }

        public static void SerializeDatesStart(Form f, DateTimePicker dates)
        {
            try
            {
                // DatesStart and DatesEnd keep DateTime values, unlike Dates, which keeps combo
                // box text.
                _SearchSerializer.Default.DatesStart[f.Name] = dates.Value;
                _SearchSerializer.Default.DatesStart = _SearchSerializer.Default.DatesStart;
                _SearchSerializer.Default.Save();
            }
            catch (Exception ex)
            { }
        }

        public static void SerializeDatesEnd(Form f, DateTimePicker dates)
        {
            try
            {
                _SearchSerializer.Default.DatesEnd[f.Name] = dates.Value;
                _SearchSerializer.Default.DatesEnd = _SearchSerializer.Default.DatesEnd;
                _SearchSerializer.Default.Save();
            }
            catch (Exception ex)
            { }
        }

        public static void DeSerializeFields(Form f, ComboBox fields)
        {
            try
            {
                fields.Text = _SearchSerializer.Default.Fields[f.Name];
            }
            catch (Exception ex)
            { }
        }

        public static void DeSerializeDates(Form f, ComboBox dates)
        {
            try
            {
                dates.Text = _SearchSerializer.Default.Dates[f.Name];
            }
            catch (Exception ex)
            { }
        }

        public static void DeSerializeDatesStart(Form f, DateTimePicker dates)
        {
            try
            {
                // If the stored date lies outside the picker's MinDate to MaxDate range, the
                // setter throws and the picker keeps its current value.
                dates.Value = _SearchSerializer.Default.DatesStart[f.Name];
            }
            catch (Exception ex)
            { }
        }

        public static void DeSerializeDatesEnd(Form f, DateTimePicker dates)
        {
            try
            {
                dates.Value = _SearchSerializer.Default.DatesEnd[f.Name];
            }
            catch (Exception ex)
            { }
        }
    }
}
