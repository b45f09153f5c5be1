/*
 * Starts the VersionChecker program as a separate mono process against a throwaway home directory
 * that holds zipped packages. The test checks that the program extracts only a package newer than
 * the version passed to it. Pakiet writes a zip whose single entry contains its own version
 * string, so the extracted file shows which package was used. Uruchom finds a stubs directory
 * above the test binaries and starts the checker with HOME redirected. It waits up to a minute for
 * the process to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Xunit;

namespace Tests
{
    public class VersionCheckerTests
    {
        static void Pakiet(string folder, string wersja, string plik)
        {
            using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, wersja + ".zip"), ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(plik).Open()))
                w.Write(wersja);
        }

        static void Uruchom(string home, string wersja, string cel)
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // The loop climbs parent folders until one contains stubs; TrimEnd makes
            // GetDirectoryName drop a real level instead of only the trailing slash.
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            ProcessStartInfo psi = new ProcessStartInfo("mono", "VersionChecker.exe MojaAplikacja " + wersja + " \"" + cel + "\" \"" + Path.Combine(stubs, "stubs", "extract") + "\" NieMaTakiegoProcesu");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            psi.EnvironmentVariables["HOME"] = home;
            // Without XDG_CONFIG_HOME the config folder follows HOME, so the packages placed under
            // home/.config are the ones found.
            psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            // MONO_IOMAP=all makes Mono in the child process resolve paths without regard to case
            // and separator style.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
                Assert.True(p.WaitForExit(60000));
        }

        [Fact]
        public void Aktualizacja_RozpakowujeNowszyPakiet()
        {
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string pakiety = Path.Combine(home, ".config", "MojaAplikacja");
            string cel = Path.Combine(home, "program");
            Directory.CreateDirectory(pakiety);
            // Versions must compare as numbers: 1.10.2 is newer than 1.9.0 although it sorts lower
            // as text.
            Pakiet(pakiety, "1.9.0", "stary.txt");
            Pakiet(pakiety, "1.10.2", "nowy.txt");

            // At 1.10.2 no package is newer, so after the pause the target folder must still not
            // exist.
            Uruchom(home, "1.10.2", cel);
            Thread.Sleep(2000);
            Assert.False(Directory.Exists(cel));

            // At 1.9.5 only 1.10.2 is newer, so nowy.txt appears and stary.txt from the older
            // package must not.
            Uruchom(home, "1.9.5", cel);
            string nowy = Path.Combine(cel, "nowy.txt");
            // Polls up to 100 times at 100 ms, about ten seconds, then waits half a second more
            // before reading the file.
            for (int i = 0; i < 100 && !File.Exists(nowy); i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
            Assert.Equal("1.10.2", File.ReadAllText(nowy));
            Assert.False(File.Exists(Path.Combine(cel, "stary.txt")));
            Directory.Delete(home, true);
        }
    }
}
