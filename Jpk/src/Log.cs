/*
 * Appends the current local time and the object's text as two lines to a log file, by default
 * log_jpk.txt in the application's base directory.
 */
using System;
using System.IO;

namespace Jpk
{
	public static class Log
	{
		public static void Add(object line, string fileName)
		{
			// Any exception, including a null line or an unwritable file, is caught and discarded,
			// so the entry is silently lost.
			try
			{
                using (StreamWriter w = new StreamWriter(fileName, true))
                {
                    w.WriteLine(DateTime.Now.ToString());
                    w.WriteLine(line.ToString());
                }
            }
            catch (Exception)
            {
            }
        }
		public static void Add(object line)
		{
			Add(line, AppDomain.CurrentDomain.BaseDirectory + "log_jpk.txt");
		}
	}
}
