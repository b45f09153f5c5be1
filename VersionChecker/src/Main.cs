/*
 * Looks in a folder under the roaming application-data directory for zip archives named by version
 * number, and launches an external program on the newest one if it is newer than the version given
 * on the command line. Both methods read the same arguments: args[1] is the folder name and
 * args[2] the current version, and Extract also uses args[3] and args[4].
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace VersionChecker
{
    class Main
    {
        public bool NewerVerCheck()
        {
            bool isNewer = false;
            string[] args = Environment.GetCommandLineArgs();	
	        string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + args[1];
            DirectoryInfo info = new DirectoryInfo(path);
            if (!info.Exists)
                return false;

            FileInfo[] files = info.GetFiles("*.zip");

            foreach (FileInfo file in files)
            {
                try
                {

                    // Strips the four-character ".zip" suffix, so "2.1.3.zip" yields "2.1.3".
                    string version = file.Name.Remove(file.Name.Length - 4);
                    // A name or args[2] that Version cannot parse throws, and that file is
                    // skipped; if args[2] is unparsable, every file fails and the result is false.
                    if ((new Version(version)).CompareTo(new Version(args[2])) > 0)
                    {
                        isNewer = true;
                    }
                }
                catch (Exception)
                {
                }
            }

            return isNewer;
        }

        public void Extract()
        {
			string[] args = Environment.GetCommandLineArgs();	
	        string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + args[1];
            DirectoryInfo info = new DirectoryInfo(path);
            FileInfo[] files = info.GetFiles("*.zip");
            // Only a strictly greater archive replaces this starting value; if none is greater,
            // the current version's file name is used.
            Version newest = new Version(args[2]);

            foreach (FileInfo file in files)
            {
                try
                {

                    string version = file.Name.Remove(file.Name.Length - 4);
                    Version tmp = new Version(version);
                    if (tmp.CompareTo(newest) > 0)
                    {
                        newest = tmp;
                    }
                }
                catch (Exception) { /* the file has some non-parsable filename and will be ignored*/ }
            }
			{
				string arguments = "-e -p -r \"" + path + "\\" + newest.ToString() + ".zip\" \"" + args[3] + "\"";
				try {
					Process.Start(args[4], arguments);
				} catch (Exception) { }
            }
        }
    }
}
