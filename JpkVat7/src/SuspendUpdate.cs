/*
 * Stops and restarts window repainting of a form's controls by sending WM_SETREDRAW to each
 * control's default window procedure, so a batch of changes is drawn once. Form-level calls walk
 * the form's direct controls and, for a TabControl, its pages and their direct children; deeper
 * nesting is not visited individually. A per-form counter keyed by the form's Name gates
 * resumption: Suspend leaves it at 1, and Resume repaints only when its decrement reaches zero.
 * The OutOfControls variants do the same while skipping listed top-level controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace JpkVat7
{
    public static class SuspendUpdate
    {
        /// <summary>
        /// Win32 WM_SETREDRAW message; wParam zero turns redrawing off and a nonzero wParam turns
        /// it back on.
        /// </summary>
        private const int WM_SETREDRAW = 11;   
        public static void Suspend(Control control)
        {
            // DefWndProc hands the message to the default window procedure rather than through the
            // control's own WndProc.
            Message msgSuspendUpdate = Message.Create(control.Handle,WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            NativeWindow window = NativeWindow.FromHandle(control.Handle);
            window.DefWndProc(ref msgSuspendUpdate);
        }

        /// <summary>
        /// suspends control and children controls from form
        /// </summary>
        /// <param name="f"></param>
        public static void Suspend(Form f)
        {
            // The counter is reset rather than incremented, so after this method it is 1 whatever
            // its previous value; one Resume then takes it to 0 and repaints.
            if(formsSuspendsCounters.ContainsKey(f.Name))
                formsSuspendsCounters[f.Name] = 0;
            else
                formsSuspendsCounters.Add(f.Name, 0);

            foreach (Control c in f.Controls)
            {
                Suspend(c);
                if (c is TabControl)
                {
                    foreach (TabPage tp in (c as TabControl).TabPages)
                    {
                        Suspend(tp);
                        foreach (Control tpc in tp.Controls)
                        { Suspend(tpc); }
                    }
                }
            }
            formsSuspendsCounters[f.Name]++;
        }

        /// <summary>
        /// suspends controls from form excluding selected controls - only in 1 level of tree
        /// </summary>
        /// <param name="f"></param>
        /// <param name="controls"></param>
        public static void SuspendOutOfControls(Form f, List<Control> controls)
        {
            if (formsSuspendsCounters.ContainsKey(f.Name))
                formsSuspendsCounters[f.Name] = 0;
            else
                formsSuspendsCounters.Add(f.Name, 0);

            foreach (Control c in f.Controls)
            {
                // Exclusion is checked only for the form's direct controls; a listed control
                // inside a tab page is still suspended with its page.
                if (!controls.Contains(c))
                {
                    Suspend(c);
                    if (c is TabControl)
                    {
                        foreach (TabPage tp in (c as TabControl).TabPages)
                        {
                            Suspend(tp);
                            foreach (Control tpc in tp.Controls)
                            { Suspend(tpc); }
                        }
                    }
                }
            }
            formsSuspendsCounters[f.Name]++;
        }

        /// <summary>
        /// Keyed by form Name, so two open forms with the same Name share one counter.
        /// </summary>
        static Dictionary<string, int> formsSuspendsCounters;
        static SuspendUpdate()
        {
            formsSuspendsCounters = new Dictionary<string, int>();
        }

        public static void Resume(Control control)
        {
		    // wParam 1 re-enables redrawing.
		    IntPtr wparam = new IntPtr(1);
            Message msgResumeUpdate = Message.Create(control.Handle, WM_SETREDRAW, wparam, IntPtr.Zero);
    	    NativeWindow window = NativeWindow.FromHandle(control.Handle);
	        window.DefWndProc(ref msgResumeUpdate);
    	    // Nothing was painted while redraw was off, so the control is refreshed and
    	    // invalidated to show its current state.
    	    control.Refresh();
    	    control.Invalidate();
        }

        /// <summary>
        /// resumes control and children controls from form
        /// </summary>
        /// <param name="f"></param>
        public static void Resume(Form f)
        {
            // A form never suspended has no entry and is ignored; a second Resume after reaching
            // zero takes the counter from 0 to -1 and repaints nothing.
            if (formsSuspendsCounters.ContainsKey(f.Name))
            {
                formsSuspendsCounters[f.Name]--;
                if (formsSuspendsCounters[f.Name] == 0)
                {
                    foreach (Control c in f.Controls)
                    {
                        Resume(c);
                        if (c is TabControl)
                        {
                            foreach (TabPage tp in (c as TabControl).TabPages)
                            {
                                Resume(tp);
                                foreach (Control tpc in tp.Controls)
                                { Resume(tpc); }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// resumes controls from form excluding selected controls - only in 1 level of tree
        /// </summary>
        /// <param name="f"></param>
        /// <param name="controls"></param>
        public static void ResumeOutOfControls(Form f, List<Control> controls)
        {
            // Shares the counter with Resume(Form), so plain and OutOfControls calls on one form
            // count against each other.
            if (formsSuspendsCounters.ContainsKey(f.Name))
            {
                formsSuspendsCounters[f.Name]--;
                if (formsSuspendsCounters[f.Name] == 0)
                {
                    foreach (Control c in f.Controls)
                    {
                        // Pass the same list used for SuspendOutOfControls; excluded controls were
                        // never turned off, so they are not turned back on or refreshed.
                        if (!controls.Contains(c))
                        {
                            Resume(c);
                            if (c is TabControl)
                            {
                                foreach (TabPage tp in (c as TabControl).TabPages)
                                {
                                    Resume(tp);
                                    foreach (Control tpc in tp.Controls)
                                    { Resume(tpc); }
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
